/*
 * Abstract DomainObject base that requires subclasses to supply a description and a state. The
 * states are InProgress, Finished and Deleted, defined by the nested enum.
 */
using System;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public abstract class OperationObject
        : DomainObject
    {
        public enum OperationState
        {
            InProgress,
            Finished,
            Deleted
        }

        protected OperationObject()
        {
        }

        public abstract String Description { get; }
        public abstract OperationState State { get; }
    }
}
