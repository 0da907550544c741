using System.ComponentModel;

namespace BELNETEC.Utilities
{
    /// <summary>
    /// A BindingList whose change notifications are raised on the thread of the given ISynchronizeInvoke
    /// (the UI), so that controls bound to it can be fed from worker threads.
    /// </summary>
    public class SyncList<T> : BindingList<T>
    {
        private readonly ISynchronizeInvoke synchronizeInvoke;

        public SyncList(ISynchronizeInvoke synchronizeInvoke)
        {
            this.synchronizeInvoke = synchronizeInvoke;
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (synchronizeInvoke != null && synchronizeInvoke.InvokeRequired)
            {
                synchronizeInvoke.Invoke(new System.Action<ListChangedEventArgs>(base.OnListChanged), new object[] { e });
            }
            else
            {
                base.OnListChanged(e);
            }
        }
    }
}
