using System;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The filter bubbles of a list whose filters are named by T; removing one raises the events
    /// before and after it leaves the collection.
    /// </summary>
    public abstract class BaseFilterBubblesViewModel<T> : BaseViewModel
    {
        public event Action<Bubble2<T>> OnBeforeBubbleRemove;
        public event Action<Bubble2<T>> OnAfterBubbleRemove;

        protected BaseFilterBubblesViewModel()
        {
            Bubbles = new ObservableCollectionFast<Bubble2<T>>();
            Bubbles.CollectionChanged += (sender, e) => RaisePropertyChanged(nameof(HasBubbles));
            RemoveBubbleCommand = new Command<Bubble2<T>>(HandleRemoveBubble);
        }

        public ObservableCollectionFast<Bubble2<T>> Bubbles { get; }

        public bool HasBubbles => Bubbles.Any();

        public Command<Bubble2<T>> RemoveBubbleCommand { get; }

        /// <summary>
        /// Shows the bubbles of a filter's applied values (HistoryFilterBubblesViewModel); the base has none to show.
        /// </summary>
        public virtual void FillBubblesFromFilter(T filter)
        {
        }

        private void HandleRemoveBubble(Bubble2<T> bubble)
        {
            OnBeforeBubbleRemove?.Invoke(bubble);
            Bubbles.Remove(bubble);
            OnAfterBubbleRemove?.Invoke(bubble);
        }
    }
}
