/*
 * Domain object for a control point with a code and a name, displayed as "code - name"; ID, edit
 * backups and change flags come from DomainObject.
 */
using System;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Represents a control point
    /// </summary>
    [System.Serializable]
    public class ControlPoint : DomainObject
    {
        #region Private fields
        private string _code;
        private string _name;
        #endregion

        #region Public properties

        /// <summary>
        /// Control point code
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Control point name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion

        #region Constructors
        public ControlPoint()
        { }
        #endregion

        #region Methods override

        public override string ToString()
        {
            // Code "A1" and Name "North" give "A1 - North"; a null Name formats as empty, giving
            // "A1 - ".
            return string.Format("{0} - {1}", Code, Name);
        }

        #endregion
    }
}
