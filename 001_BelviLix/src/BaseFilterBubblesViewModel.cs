/*
 * Keeps a collection of filter bubbles and removes a bubble on request, with notifications around
 * each removal. HandleRemoveBubble fires OnBeforeBubbleRemove and the private "possible" callback,
 * removes the bubble, then fires OnAfterBubbleRemove and the "done" callback.
 * Bubbles_CollectionChanged recomputes HasBubbles after each collection change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    public abstract class BaseFilterBubblesViewModel : BaseViewModel, IBaseFilterBubblesViewModel
    {
        public event Action<BindableFilterBubble> OnBeforeBubbleRemove;
        public event Action<BindableFilterBubble> OnAfterBubbleRemove;

        private Action<BindableFilterBubble> _notifyRemovingIsPossible;
        private Action<BindableFilterBubble> _notifyRemovingIsDone;
        private bool _hasBubbles;
        private readonly Command<BindableFilterBubble> _removeBubbleCommand;
        private readonly ObservableCollectionFast<BindableFilterBubble> _bubbles;

        public BaseFilterBubblesViewModel()
        {
        }

        private void Bubbles_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Recomputed from the whole collection on every change, so removing the last bubble
            // flips it to false.
            HasBubbles = _bubbles.Any();
        }

        public bool HasBubbles
        {
            set
            {
                _hasBubbles = value;
                // Raises the notification on every set, even when the value is unchanged.
                OnPropertyChanged(nameof(HasBubbles));
            }
        }

        /// <summary>
        /// Text-type bubbles stay in the collection but still get all four notifications in the
        /// same order.
        /// </summary>
        void HandleRemoveBubble(BindableFilterBubble b)
        {
            OnBeforeBubbleRemove?.Invoke(b);

            _notifyRemovingIsPossible?.Invoke(b);

            if (b.FilterType != FilterType.Text)
                Bubbles.Remove(b);

            OnAfterBubbleRemove?.Invoke(b);

            _notifyRemovingIsDone?.Invoke(b);
        }

        public Command<BindableFilterBubble> RemoveBubbleCommand => _removeBubbleCommand;
        public ObservableCollectionFast<BindableFilterBubble> Bubbles => _bubbles;
    }
}
