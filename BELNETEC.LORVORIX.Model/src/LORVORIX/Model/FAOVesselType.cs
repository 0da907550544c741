using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma entrada da tabela de tipos de embarcações FAO
    /// </summary>
    public class FAOVesselType : DomainObject
    {
        #region Campos privados

        /// <summary>
        /// Code is kept as a string even though it holds the numeric FAO code, so leading zeros or
        /// non-numeric entries are kept as stored.
        /// </summary>
        private String _code;
        private String _alphaCode;
        private String _name_PT;
        private String _name_EN;

        #endregion Campos privados

        #region Propriedades

        #region Code

        /// <summary>
        /// Código numérico FAO
        /// </summary>
        public String Code
        {
            get { return _code; }
            set { _code = value; }
        }

        #endregion Code

        #region AlphaCode

        /// <summary>
        /// Código alfanumérico FAO
        /// </summary>
        public String AlphaCode
        {
            get { return _alphaCode; }
            set { _alphaCode = value; }
        }
        #endregion AlphaCode

        #region Name_PT

        /// <summary>
        /// Nome em Português
        /// </summary>
        public String Name_PT
        {
            get { return _name_PT; }
            set { _name_PT = value; }
        }

        #endregion Name_PT

        #region Name_EN

        /// <summary>
        /// Nome em Inglês
        /// </summary>
        public String Name_EN
        {
            get { return _name_EN; }
            set { _name_EN = value; }
        }
        #endregion Name_EN

        #endregion Propriedades

        #region ToString

        /// <summary>
        ///  Método que retorna o seu código alfanumérico FAO
        /// </summary>
        /// <returns>Retorna o código alfanumérico FAO</returns>
        public override string ToString()
        {
            // Only the alphanumeric code is shown, so list controls bound to these objects show
            // that code; a null AlphaCode gives null.
            return _alphaCode;
        }

        #endregion ToString
    }
}
