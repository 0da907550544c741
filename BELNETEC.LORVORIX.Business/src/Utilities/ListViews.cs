using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace BELNETEC.Utilities
{
    /// <summary>
    /// The list that the UI binds to: a BindingList that ListViews keeps in step with its own list.
    /// </summary>
    public class BindingListView<T> : BindingList<T>
    {
    }

    /// <summary>
    /// A list of items, mirrored into a BindingListView for display: each change is made to both.
    /// </summary>
    public class ListViews<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();
        private readonly BindingListView<T> view;

        public ListViews(ref BindingListView<T> view)
        {
            this.view = view;
        }

        public void Add(T item)
        {
            items.Add(item);
            view.Add(item);
        }

        public void AddRange(IEnumerable<T> collection)
        {
            foreach (T item in collection)
            {
                Add(item);
            }
        }

        public bool Remove(T item)
        {
            view.Remove(item);
            return items.Remove(item);
        }

        public T Find(Predicate<T> match)
        {
            return items.Find(match);
        }

        public List<T> FindAll(Predicate<T> match)
        {
            return items.FindAll(match);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
