using System;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// What the newer keyed form (AbstractManualViewModel) uses of the camera capture: focus requests for the
    /// card number entry, whether the card was at hand, and its appearing with the form's check state.
    /// </summary>
    public partial class CameraCardCaptureViewModel
    {
        public event Action UnfocusCardNumber;

        public event Action FocusCardnumberEvent;

        /// <summary>
        /// A keyed card is not present; nothing here reads a card at hand.
        /// </summary>
        public CardholderPresentCode CurrentCardPresenceState { get; set; } = CardholderPresentCode.NotPresent;

        /// <summary>
        /// The camera capture is offered on the card form only, so it appears when the form is not editing a check.
        /// </summary>
        public void OnAppearing(bool isCheckEditable)
        {
            if (isCheckEditable)
                UnfocusCardNumber?.Invoke();
            else
                FocusCardnumberEvent?.Invoke();
            OnAppearing();
        }
    }
}
