/*
 * Abstract base that requires subclasses to supply a textual description and an operation state.
 */
using System;

namespace BELNETEC.LORVORIX.Protocol.Model
{
	public abstract partial class OperationObject : DomainObject
	{
        public abstract String Description
        {
            get;
        }

        public abstract OperationState State
        {
            get;
        }
    }
}
