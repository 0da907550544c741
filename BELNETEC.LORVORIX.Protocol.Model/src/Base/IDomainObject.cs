/*
 * Declares an identifier exposed as object, with IDType giving its real type.
 */
using System;
using System.Data.SqlTypes;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public interface IDomainObject: IGenericDomainObject
    {
        Type IDType { get; }
        object ID { get; set; }
    }
}
