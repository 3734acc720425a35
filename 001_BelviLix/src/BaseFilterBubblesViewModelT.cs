using System;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The filter bubbles of a list, keyed by the list's filter type; removing one raises the
    /// before and after events around the removal.
    /// </summary>
    public abstract class BaseFilterBubblesViewModel<T> : BaseViewModel
    {
        public event Action<Bubble2<T>> OnBeforeBubbleRemove;
        public event Action<Bubble2<T>> OnAfterBubbleRemove;

        private bool _hasBubbles;

        protected BaseFilterBubblesViewModel()
        {
            Bubbles = new ObservableCollectionFast<Bubble2<T>>();
            Bubbles.CollectionChanged += (s, e) => HasBubbles = Bubbles.Any();
            RemoveBubbleCommand = new Command<Bubble2<T>>(HandleRemoveBubble);
        }

        public ObservableCollectionFast<Bubble2<T>> Bubbles { get; }

        public bool HasBubbles
        {
            get => _hasBubbles;
            private set => SetProperty(ref _hasBubbles, value);
        }

        public Command<Bubble2<T>> RemoveBubbleCommand { get; }

        void HandleRemoveBubble(Bubble2<T> b)
        {
            OnBeforeBubbleRemove?.Invoke(b);
            Bubbles.Remove(b);
            OnAfterBubbleRemove?.Invoke(b);
        }
    }
}
