/*
 * Opens the country picker on behalf of a view model and routes the picked country back to it.
 * ShowPicker builds a mediator that subscribes to the source's OnAppearingEvent, creates the
 * picker view model with a selection callback, and pushes the resolved page. The source receives
 * the country through ICountryPickedReceiver. When the source next raises OnAppearingEvent, the
 * mediator disposes the picker view model and unsubscribes. That subscription is the only
 * reference the shown code keeps to the mediator.
 */
using Autofac.Core;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public class CountryPickerMediator
    {
        BaseViewModel source;
        CountryPickerViewModel CountryPickerViewModel;

        /// <summary>
        /// The constraint makes sure the source can accept the picked country, which the selection
        /// callback relies on by casting.
        /// </summary>
        internal static async Task ShowPicker<T>(T source, string preselectCountry)
            where T : BaseViewModel, ICountryPickedReceiver
        {
            var vm = new CountryPickerMediator(source);
            await vm.ShowPickerInternal(preselectCountry);
        }

        private CountryPickerMediator(BaseViewModel _source)
        {
            source = _source;
            // This subscription keeps the mediator reachable after ShowPicker returns. It ends in
            // Source_OnAppearingEvent.
            source.OnAppearingEvent += Source_OnAppearingEvent;
        }

        private async Task ShowPickerInternal(string preselectCountry)
        {
            this.CountryPickerViewModel = CountryPickerViewModel.Create(CountryPicker_OnCountrySelected, preselectCountry);

            var pageResolver = DIContainer.Instance.Resolve<IPageResolver>();
            var page = pageResolver.Resolve<CountryPickerViewModel>(this.CountryPickerViewModel);

            var NavPage = DIContainer.Instance.Resolve<INavigationPage>();
            await NavPage.PushProviderAsync(page);
        }

        /// <summary>
        /// The picker calls this before popping itself, so source is still set when the country is
        /// handed over.
        /// </summary>
        void CountryPicker_OnCountrySelected(string country)
        {
            (source as ICountryPickedReceiver).ReceivedCountry(country);
        }

        /// <summary>
        /// Runs once: the handler removes itself, so later appearances of the source do nothing
        /// here.
        /// </summary>
        void Source_OnAppearingEvent()
        {
            this.CountryPickerViewModel?.Dispose();
            this.CountryPickerViewModel = null;
            // unregister event
            source.OnAppearingEvent -= Source_OnAppearingEvent;
            // Cleared only after unsubscribing, because the unsubscribe line still reads source.
            source = null;
        }
    }
}
