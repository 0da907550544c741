using System.ComponentModel;

namespace BELNETEC.Utilities
{
    /// <summary>
    /// A BindingList whose change notifications are raised on the thread of the given ISynchronizeInvoke
    /// (the UI), so that controls bound to it can be fed from worker threads. Its columns are those of T,
    /// whatever the type of its first item (Mono's binding would otherwise take that item's).
    /// </summary>
    public class SyncList<T> : BindingList<T>, ITypedList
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

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return TypeDescriptor.GetProperties(typeof(T));
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }
    }
}
