using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma espécie utilizada frequentemente
    /// </summary>
    public class MostUsedSpecie : DomainObject
    {
        #region Campos privados

        private String _alphaCode;
        private String _name_PT;
        private String _name_EN;
        private String _scientificName;

        #endregion Campos privados

        #region Propriedades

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

        #region Name

        /// <summary>
        /// Nome
        /// </summary>
        public String Name
        {
            // Name reads and writes the same field as Name_PT, so setting either changes both.
            get { return _name_PT; }
            set { _name_PT = value; }
        }
        
        #endregion Name

        #region ScientificName

        /// <summary>
        /// Nome científico
        /// </summary>
        public String ScientificName
        {
            get { return _scientificName; }
            set { _scientificName = value; }
        }

        #endregion ScientificName

        #endregion Propriedades

        #region ToString

        /// <summary>
        /// Método que retorna o código e nome científico da espécie
        /// </summary>
        /// <returns>Retorna o código e nome científico da espécie</returns>
        public override string ToString()
        {
            // Example: AlphaCode "HKE", Name "Pescada", ScientificName "Merluccius merluccius"
            // gives "HKE - Pescada (Merluccius merluccius)"; with a null or empty Name it gives
            // "HKE - (Merluccius merluccius)".
            return AlphaCode + " -" + (Name == null || Name == "" ? "" : " " + Name) + " (" + ScientificName + ")";
        } 
        #endregion ToString
    }
}
