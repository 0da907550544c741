using System;
using System.ComponentModel;

namespace GALBEVIK.Communication.Channel.Utilities
{
    /// <summary>
    /// Raises events so that each handler whose target is a control runs on that control's thread.
    /// </summary>
    public static class EventsUtils
    {
        public static void RaiseEventOnUIThread(Delegate theEvent, params object[] args)
        {
            if (theEvent == null)
                return;
            foreach (Delegate d in theEvent.GetInvocationList())
            {
                ISynchronizeInvoke syncer = d.Target as ISynchronizeInvoke;
                if (syncer != null && syncer.InvokeRequired)
                    syncer.BeginInvoke(d, args);
                else
                    d.DynamicInvoke(args);
            }
        }
    }
}
