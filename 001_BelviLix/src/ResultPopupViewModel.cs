/*
 * Builds the view model of a result popup from an outcome, a message and an optional reference
 * number, and on close pops the modal and then runs the caller's follow-up action. Instances come
 * only through Create, and every shown value is fixed at construction.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A success or error result shown in a popup, with an optional reference number; closing it
    /// pops the popup and then runs the action the caller gave.
    /// </summary>
    public class ResultPopupViewModel : BaseViewModel
    {
        private readonly ActionAfterClosePopupDelegate actionAfterClosePopup;

        private ResultPopupViewModel(bool isSuccessfull, string message, string refNumber, ActionAfterClosePopupDelegate actionAfterClosePopup)
        {
            IsSuccessfull = isSuccessfull;
            Message = message;
            ReferenceNumber = refNumber;
            this.actionAfterClosePopup = actionAfterClosePopup;
            // The command awaits ClosePopup, so the follow-up action starts only after the pop has
            // finished.
            ClosePopupCommand = new Command(async () => await ClosePopup());
        }

        public static ResultPopupViewModel Create(bool isSuccessfull, string message, string refNumber, ActionAfterClosePopupDelegate actionAfterClosePopup)
            => new ResultPopupViewModel(isSuccessfull, message, refNumber, actionAfterClosePopup);

        public bool IsSuccessfull { get; }
        public bool IsError => !IsSuccessfull;
        public string Message { get; }
        public string ReferenceNumber { get; }
        /// <summary>
        /// False for both null and an empty string, so an empty reference hides the number just as
        /// a missing one does.
        /// </summary>
        public bool HasReferenceNumber => !string.IsNullOrEmpty(ReferenceNumber);
        public string Title => IsSuccessfull ? "Success" : "Error";

        public Command ClosePopupCommand { get; }

        private async Task ClosePopup()
        {
            await NavPage.PopProviderModalAsync();
            // A null action is allowed: the popup then only closes.
            if (actionAfterClosePopup != null)
                await actionAfterClosePopup();
        }
    }
}
