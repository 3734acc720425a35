/*
 * Holds an immutable triple of focusable targets: one target together with the targets recorded
 * before and after it.
 */
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewManualTransactionView : BindableContentView<BaseNewTransactionViewModel>, IKeyboardHandler
    {
        /// <summary>
        /// Nothing checks that the three targets differ, so the same target may appear in more than
        /// one slot.
        /// </summary>
        private class FocusQueueItem
        {
            public FocusableTargetType Previous { get; }
            public FocusableTargetType Current { get; }
            public FocusableTargetType Next { get; }

            /// <summary>
            /// Each argument is stored as given, and the properties have only getters, so the
            /// values cannot change after construction.
            /// </summary>
            public FocusQueueItem(
                FocusableTargetType previous,
                FocusableTargetType current,
                FocusableTargetType next)
            {
                Previous = previous;
                Current = current;
                Next = next;
            }
        }
    }
}
