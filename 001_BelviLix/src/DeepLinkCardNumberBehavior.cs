/*
 * On attach, clears the inherited state fields and hooks the inherited OnInput and then SetCursor
 * to the entry's TextChanged, without calling the base attach.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public class DeepLinkCardNumberBehavior : CardNumberBehavior
    {
        public DeepLinkCardNumberBehavior()
        {
            onceDebounceOnInput = false;
            onceDebounceSetCursor = false;
        }

        protected override void OnAttachedTo(CKEntry bindable)
        {
            onceDebounceOnInput = false;
            onceDebounceSetCursor = false;
            oldCursorPosition = 0;
            textChangedTriggeredManually = false;
            cardFormattingHasTrimmed = false;

            bindable.TextChanged += OnInput;
            bindable.TextChanged += SetCursor;
        }
    }
}
