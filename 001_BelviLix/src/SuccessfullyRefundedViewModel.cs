using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace BelviLix
{
    /// <summary>
    /// View model for the popup that shows a generic message.
    /// </summary>
    public class SuccessfullyRefundedViewModel : PopupViewModel
    {
        private string _messageText;
        private string _referenceNumber;
        private readonly ActionAfterClosePopupDelegate actionAfterClosePopup;

        #region Constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SuccessfullyRefundedViewModel(string message, string referenceNumber, ActionAfterClosePopupDelegate actionAfterClosePopup = null)
        {
            MessageText = message;
            ReferenceNumber = referenceNumber;
            // A null callback is replaced by a no-op, so ActionAfterClosePopup is never null and
            // callers can invoke it without a check.
            this.actionAfterClosePopup = actionAfterClosePopup ?? (async () => { await Task.CompletedTask; });
        }
        #endregion
        #region Popup Properties
        /// <summary>
        /// Values are kept in backing fields for the popup and set once from the
        /// constructor.
        /// </summary>
        public string MessageText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _messageText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _messageText = value;
            }
        }

        /// <summary>
        /// Stored as given; an empty or null reference is passed through unchanged.
        /// </summary>
        public string ReferenceNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _referenceNumber;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _referenceNumber = value;
            }
        }
        #endregion

        /// <summary>
        /// Visible if the reference is not empty
        /// </summary>
        public bool IsReferenceNumberVisible { [MethodImpl(MethodImplOptions.NoInlining)] get => !string.IsNullOrEmpty(_referenceNumber); }

        /// <summary>
        /// Optional event handler run before closing the popup.
        /// </summary>
        public ActionAfterClosePopupDelegate ActionAfterClosePopup { [MethodImpl(MethodImplOptions.NoInlining)] get => actionAfterClosePopup; }
    }
}
