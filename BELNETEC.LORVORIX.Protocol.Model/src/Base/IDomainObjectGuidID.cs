/*
 * Narrows the identifier to Guid, hiding the object-typed ID member.
 */
using System;
using System.Data.SqlTypes;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public interface IDomainObjectGuidID: IDomainObject
    {
        Guid ID { get; set; }
    }
}
