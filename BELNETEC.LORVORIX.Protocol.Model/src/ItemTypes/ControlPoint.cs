/*
 * Lookup item pairing a code with a name, shown by ToString as "code - name".
 */
using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Protocol.Model.ItemTypes
{
    [Serializable()]
    public class ControlPoint : DomainObject
    {
        private string _code;

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public override string ToString()
        {
            // For example, Code "A1" and Name "North" give "A1 - North"; a null part formats as
            // empty.
            return string.Format("{0} - {1}", this.Code, this.Name);
        }
    }

}
