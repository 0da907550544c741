/*
 * Redirects type names from the BELNETEC.LORVORIX.Protocol assemblies to
 * GALBEVIK.LORVORIX.Protocol when deserialization binds types.
 */
using System;

using System.Text.RegularExpressions;
using System.Runtime.Serialization;

namespace BELNETEC.LORVORIX.DataAccess
{
    #region Binder

    internal class DeserializationBinder: SerializationBinder
    {

        /// <summary>
        /// Matches one double-bracketed, assembly-qualified generic argument that names a Model
        /// type, at any four-part version.
        /// </summary>
        private static readonly Regex regex = new Regex(@"\[\[BELNETEC\.LORVORIX\.Protocol\.Model\.\w+, BELNETEC\.LORVORIX\.Protocol\.Model, Version=\d+\.\d+\.\d+\.\d+, Culture=neutral, PublicKeyToken=null\]\]");

        public override Type BindToType(string assemblyName, string typeName)
        {
            if (assemblyName.StartsWith("BELNETEC.LORVORIX.Protocol"))
            {
                assemblyName = "GALBEVIK.LORVORIX.Protocol";
            }
            if (typeName.StartsWith("BELNETEC.LORVORIX.Protocol"))
            {
                // The Model assembly form, with its comma, is replaced first so that it becomes
                // the GALBEVIK.LORVORIX.Protocol assembly; the second replace then renames the
                // remaining namespace prefixes.
                typeName = typeName.Replace("BELNETEC.LORVORIX.Protocol.Model,", "GALBEVIK.LORVORIX.Protocol,")
                                   .Replace("BELNETEC.LORVORIX.Protocol", "GALBEVIK.LORVORIX.Protocol");
            }
            else if (regex.IsMatch(typeName))
            {
                // Only the matched generic arguments are rewritten, so the outer type name stays
                // unchanged.
                typeName = regex.Replace(typeName, match =>
                {
                    return match.Value.Replace("BELNETEC.LORVORIX.Protocol.Model,", "GALBEVIK.LORVORIX.Protocol,")
                                      .Replace("BELNETEC.LORVORIX.Protocol", "GALBEVIK.LORVORIX.Protocol");
                });
            }
            // This single-string overload returns null when the type cannot be found.
            return Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
        }
    }

    #endregion
}
