using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa um utilizador da aplicação
    /// </summary>
    public class User : DomainObject
    {
        #region Propriedades

        #region LoginName

        private string mLoginName;
        /// <summary>
        /// Nome de utilizador no login
        /// </summary>
        public string LoginName
        {
            get { return mLoginName; }
            set { mLoginName = value; }
        }
        
        #endregion LoginName

        #region UserName

        private string mUserName;
        /// <summary>
        /// Nome do utilizador
        /// </summary>
        public string UserName
        {
            get { return mUserName; }
            set { mUserName = value; }
        }
        
        #endregion UserName

        #region PasswordEncrypted
        
        /// <summary>
        /// Holds the password only in its stored form; this class never turns it back into plain
        /// text.
        /// </summary>
        private string mPasswordEncrypted;
        /// <summary>
        /// Password encriptada
        /// </summary>
        public string PasswordEncrypted
        {
            get { return mPasswordEncrypted; }
            set { mPasswordEncrypted = value; }
        }
        
        #endregion PasswordEncrypted

        #region Type

        private UserType mType;
        /// <summary>
        /// Tipo de utilizador
        /// </summary>
        public UserType Type
        {
            get { return mType; }
            set { mType = value; }
        }

        #endregion Type

        #region Deleted

        private bool mDeleted;
        /// <summary>
        /// Indica se este utilizador foi apagado
        /// </summary>
        public bool Deleted
        {
            get { return mDeleted; }
            set { mDeleted = value; }
        }
        
        #endregion Deleted

        #region RememberPassword

        private bool mRememberPassword;
        /// <summary>
        /// Indica se a password deste utilizador deve ser guardada na máquina
        /// </summary>
        public bool RememberPassword
        {
            get { return mRememberPassword; }
            set { mRememberPassword = value; }
        }
        
        #endregion RememberPassword

        #region TypeAsString

        /// <summary>
        /// Tipo de utilizador no formato de String
        /// </summary>
        public string TypeAsString
        {
            get
            {
                // A type not listed here is shown as "???" rather than throwing.
                if (mType == UserType.Administrator)
                    return "Administrador";

                if (mType == UserType.Operator)
                    return "Operador";

                if (mType == UserType.Inspector)
                    return "Inspector";

                if (mType == UserType.Observer)
                    return "Observador";

                return "???";
            }
        }
        #endregion TypeAsString

        #region Address

        private string mAddress;
        /// <summary>
        /// Morada do utilizador
        /// </summary>
        public string Address
        {
            get { return mAddress; }
            set { mAddress = value; }
        }

        #endregion Address

        #region DisplayAddress
        /// <summary>
        /// Morada do utilizador em formato de uma linha pronta a visualizar
        /// </summary>
        public string DisplayAddress
        {
            get
            {
                // A null or empty address is returned as it is, so callers can still get null
                // back.
                if (String.IsNullOrEmpty(this.Address))
                    return this.Address;
                else return Address.Replace("\n",", ");
            }
        }

        #endregion DisplayAddress

        #region IsCertifiedUser
        /// <summary>
        /// Devolve um boleano caso seja um utilizador certificado ou não.
        /// </summary>
        public Boolean IsCertifiedUser
        {
            get
            {
                // Only inspectors and observers count as certified; administrators and operators
                // do not.
                return (mType == UserType.Inspector || mType == UserType.Observer);   
            }
        }
        #endregion IsCertifiedUser

        #endregion Propriedades

        #region Overrides

        /// <summary>
        /// Converte o User em String
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            // Lists show the login name, not the full name.
            return mLoginName;
        }

        #endregion Overrides
    }
}
