using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class TransactionProcessedPopup
    {
        /// <summary>
        /// The popup a card reader's transaction runs from (AbstractVP3300ViewModel): the card was
        /// read, and its action button runs the transaction.
        /// </summary>
        public static ActionButtonPopup ActionButtonArgs(Func<Task> action) => new ActionButtonPopup(action);
    }

    public class ActionButtonPopup
    {
        private readonly Func<Task> action;

        public ActionButtonPopup(Func<Task> action) => this.action = action;

        /// <summary>Shows the popup; the transaction runs when its button is pressed, not on cancel.</summary>
        public async Task Show()
        {
            var page = Application.Current?.MainPage;
            if (page != null && await page.DisplayAlert(Localization.Charge, "The card was read.", Localization.Charge, "Cancel"))
                await action();
        }
    }
}
