using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace BelviLix
{
    /// <summary>
    /// Observable collection that adds or replaces many items with one Reset notice instead of
    /// one notice per item.
    /// </summary>
    public class ObservableCollectionFast<T> : ObservableCollection<T>
    {
        public ObservableCollectionFast()
        { }

        public ObservableCollectionFast(IEnumerable<T> collection) : base(collection)
        { }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
                Items.Add(item);

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Empties the collection, raising a single Reset notice.
        /// </summary>
        public void Reset() => Clear();

        /// <summary>
        /// Replaces the whole contents, raising a single Reset notice.
        /// </summary>
        public void ReplaceWith(IEnumerable<T> items)
        {
            var list = new List<T>(items);
            Items.Clear();
            AddRange(list);
        }

        /// <summary>
        /// Raises a Reset notice so bound views draw every item again; with items, the contents
        /// are replaced first.
        /// </summary>
        public void Refresh(IEnumerable<T> items = null)
        {
            if (items != null)
                ReplaceWith(items);
            else
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Raises a Replace notice for the item, so bound views draw it again.
        /// </summary>
        public void RefreshItem(T item)
        {
            var index = IndexOf(item);
            if (index >= 0)
                SetItem(index, item);
        }
    }
}
