/*
 * Base view model for modal popups. Its close command and the ClosePopup helper both go through
 * HandleClosePopup, which pops the current modal page with animation; subclasses may override that
 * step.
 */
using System.Threading.Tasks;
using Autofac.Core;
using Xamarin.Forms;

namespace BelviLix
{
    public class PopupViewModel : BaseViewModel
    {
        Command _closePopupCommand;

        public PopupViewModel()
        {
        }

        /// <summary>
        /// Created on first read and cached, so every binding shares one Command instance.
        /// </summary>
        public Command ClosePopupCommand => 
            _closePopupCommand ?? (_closePopupCommand = new Command(async () => await HandleClosePopup()));

        public virtual async Task HandleClosePopup()
        {
            await NavPage.PopProviderModalAsync(true);
        }

        protected async void ClosePopup() => await HandleClosePopup();

        /// <summary>
        /// A popup's command that runs the action.
        /// </summary>
        protected Command PopupCommandWithAction(Action action) => new Command(action);

    }
}
