/*
 * Minimal domain-object contract: a change-tracking state plus copying values from another
 * instance.
 */
using System.ComponentModel;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public interface IGenericDomainObject
    {
        [Browsable(false)]
        ObjectState DomainObjectState { get; }

        void CopyFrom(IGenericDomainObject obj);
    }
}
