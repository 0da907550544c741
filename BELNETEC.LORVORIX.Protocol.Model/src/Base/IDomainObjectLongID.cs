/*
 * Narrows the identifier to long, hiding the object-typed ID member.
 */
using System.Data.SqlTypes;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public interface IDomainObjectLongID : IDomainObject
    {
        long ID { get; set; }
    }
}
