/*
 * Narrows the identifier to int; DomainObject implements it with its ID property.
 */
using System.Data.SqlTypes;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public interface IDomainObjectIntID : IDomainObject
    {
        int ID { get; set; }
    }
}
