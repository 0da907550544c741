/*
 * ArgumentException thrown by DomainObject.CopyFrom when the source's runtime type differs from
 * the target's.
 */
using System;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public class InvalidDomainObjectType: System.ArgumentException
    {
        public InvalidDomainObjectType()
            : base("Argument obj type is different from this type.")
        {
        }
    }
}
