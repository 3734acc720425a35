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
    }
}
