using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A card screen's transaction waits for its action button (AbstractVP3300ViewModel): shown,
    /// the button runs the transaction, cancelled it runs nothing.
    /// </summary>
    public partial class TransactionProcessedPopup
    {
        public static TransactionActionButton ActionButtonArgs(Func<Task> action) => new TransactionActionButton(action);
    }

    public class TransactionActionButton
    {
        private readonly Func<Task> action;

        public TransactionActionButton(Func<Task> action) => this.action = action;

        public async Task Show()
        {
            if (await Application.Current.MainPage.DisplayAlert("Card read", "Process the transaction?", "Process", "Cancel"))
                await action();
        }
    }
}
