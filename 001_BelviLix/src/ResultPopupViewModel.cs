using System.Threading.Tasks;

namespace BelviLix
{
    /// <summary>
    /// The popup that tells the user an operation succeeded or failed, with the gateway's reference
    /// number when there is one; the given action runs after it closes.
    /// </summary>
    public class ResultPopupViewModel : PopupViewModel
    {
        private ActionAfterClosePopupDelegate actionAfterClosePopup;

        public bool IsSuccessfull { get; private set; }
        public string Message { get; private set; }
        public string RefNumber { get; private set; }
        public bool HasRefNumber => !string.IsNullOrEmpty(RefNumber);

        public static ResultPopupViewModel Create(bool isSuccessfull, string message, string refNumber = null, ActionAfterClosePopupDelegate actionAfterClosePopup = null)
        {
            return new ResultPopupViewModel
            {
                IsSuccessfull = isSuccessfull,
                Message = message,
                RefNumber = refNumber,
                actionAfterClosePopup = actionAfterClosePopup
            };
        }

        public override async Task HandleClosePopup()
        {
            await base.HandleClosePopup();
            if (actionAfterClosePopup != null)
                await actionAfterClosePopup();
        }
    }
}
