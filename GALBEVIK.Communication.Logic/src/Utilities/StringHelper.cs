using System;

namespace GALBEVIK.Communication.Logic.Utilities
{
    /// <summary>
    /// Pequenas utilidades para facilitar a manipulacao de strings
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Extrai uma substring entre tokens. Retorna string.Empty se nao encontrar os tokens.
        /// </summary>
        /// <param name="buffer">buffer de caracteres a verificar</param>
        /// <param name="startIndex">posicao no buffer de onde comecar a procurar</param>
        /// <param name="startToken">token inicial</param>
        /// <param name="endToken">token final</param>
        /// <returns>conteudo entre posicao de inicio de start token e inicio de end token, ou string.Empty se nao encontrar os tokens</returns>
        public static string GetSubstring(string buffer, int startIndex, string startToken, string endToken, StringComparison comparisonType)
        {
            // Returns string.Empty both when a token is missing and when the tokens are adjacent.
            // A null buffer or token makes IndexOf throw, and a startIndex beyond the buffer
            // length throws ArgumentOutOfRangeException.
            int startPos;

            if ((startPos = buffer.IndexOf(startToken, startIndex, comparisonType)) < 0)
            {
                return string.Empty;
            }

            // The end token is searched only after the start token. For "<a>x</a>" with "<a>" and
            // "</a>", the content starts at 3 and the end token at 4, giving "x".
            startPos = startPos + startToken.Length;

            int endpos;
            if ((endpos = buffer.IndexOf(endToken, startPos, comparisonType)) < 0)
            {
                return string.Empty;
            }

            return buffer.Substring(startPos, endpos - startPos);
        }

        /// <summary>
        /// Extrai uma substring entre tokens para o tipo de comparaçăo case insensitive
        /// </summary>
        /// <param name="buffer">buffer de caracteres a verificar</param>
        /// <param name="startIndex">posicao no buffer de onde comecar a procurar</param>
        /// <param name="startToken">token inicial</param>
        /// <param name="endToken">token final</param>
        /// <returns>conteudo entre posicao de inicio de start token e inicio de end token, ou string.Empty se nao encontrar os tokens</returns>
        public static string GetSubstring(string buffer, int startIndex, string startToken, string endToken)
        {
            // Comparison defaults to InvariantCultureIgnoreCase.
            return GetSubstring(buffer, startIndex, startToken, endToken, StringComparison.InvariantCultureIgnoreCase);
        }
        /// <summary>
        /// Extrai uma substring entre tokens. Retorna string.Empty se nao encontrar os tokens.
        /// Compara o buffer na totalidade
        /// </summary>
        /// <param name="buffer">buffer de caracteres a verificar</param>
        /// <param name="startToken">token inicial</param>
        /// <param name="endToken">token final</param>
        /// <returns>conteudo entre posicao de inicio de start token e inicio de end token, ou string.Empty se nao encontrar os tokens</returns>
        public static string GetSubstring(string buffer, string startToken, string endToken)
        {
            return GetSubstring(buffer, 0, startToken, endToken);
        }

    }
}
