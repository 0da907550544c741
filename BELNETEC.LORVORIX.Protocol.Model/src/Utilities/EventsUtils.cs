/*
 * Raises an event by calling each subscriber in turn. If a subscriber's target implements
 * ISynchronizeInvoke, the call is marshaled to that target.
 */
using System;
using System.ComponentModel;

namespace BELNETEC.LORVORIX.Protocol.Model.Utilities
{
    public static class EventsUtils
    {
        public static void RaiseEventOnUIThread(Delegate theEvent, Object[] args)
        {
            if (theEvent == null)
            { 
                return;
            }

            foreach (Delegate d in theEvent.GetInvocationList())
            {
                ISynchronizeInvoke syncer = d.Target as ISynchronizeInvoke;
                if (syncer == null)
                {
                    // Static handlers, and targets without ISynchronizeInvoke, run synchronously
                    // on the calling thread.
                    d.DynamicInvoke(args);
                }
                else
                {
                    // BeginInvoke queues the call and returns at once, so raising the event does
                    // not wait for these handlers.
                    syncer.BeginInvoke(d, args);
                }
            }
        }
    }
}
