using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa os parâmetros configuráveis
    /// </summary>
    public class Setting : DomainObject
    {
        #region Propriedades

        #region Name

        private string mName;
        /// <summary>
        /// Nome do parâmetro
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }
        
        #endregion Name

        #region Value

        private string mValue;
        /// <summary>
        /// Valor do parâmetro
        /// </summary>
        public string Value
        {
            get { return mValue; }
            set { mValue = value; }
        }
        
        #endregion Value

        #endregion Propriedades

        #region Inicialização

        /// <summary>
        /// Construtor por omissão
        /// </summary>
        public Setting()
        {
        }

        /// <summary>
        /// Construtor que recebe o nome e o valor do parâmetro
        /// </summary>
        /// <param name="name">Nome do parâmetro</param>
        /// <param name="value">Valor do parâmetro</param>
        public Setting(string name, string value)
        {
            // An empty name is rejected as well as null, both with ArgumentNullException; the
            // value may be null or empty.
            if (String.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            Name = name;
            Value = value;
        }

        #endregion Inicialização

        #region Métodos Override

        /// <summary>
        /// Converte o Settings em String
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            // Example: name "Port" with value "COM1" gives "Port - COM1"; a null value leaves the
            // text after the dash empty.
            return mName + " - " + mValue;
        }

        #endregion Métodos Override
    }
}
