/*
 * Opens a timezone picker page for a source view model and passes the chosen timezone back to it
 * through ITimezonePickedReciver. The mediator subscribes to the source's OnAppearingEvent, so
 * when the source appears again the picker view model is disposed and the mediator detaches
 * itself.
 */
using Autofac.Core;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public class TimezonePickerMediator
    {
        BaseViewModel source;
        TimezonePickerViewModel TimezonePickerViewModel;

        internal static async Task ShowPicker<T>(T source, string preselectTimezone)
            where T : BaseViewModel, ITimezonePickedReciver
        {
            var mediator = new TimezonePickerMediator(source);
            await mediator.ShowPickerInternal(preselectTimezone);
        }

        private TimezonePickerMediator(BaseViewModel _source)
        {
            source = _source;
            // This subscription keeps the mediator reachable from the source;
            // Source_OnAppearingEvent removes it.
            source.OnAppearingEvent += Source_OnAppearingEvent;
        }

        private async Task ShowPickerInternal(string preselectTimezone)
        {
            this.TimezonePickerViewModel = TimezonePickerViewModel.Create(TimezonePicker_OnTimezoneSelected, preselectTimezone);

            var pageResolver = DIContainer.Instance.Resolve<IPageResolver>();
            var page = pageResolver.Resolve<TimezonePickerViewModel>(this.TimezonePickerViewModel);

            var NavPage = DIContainer.Instance.Resolve<INavigationPage>();
            await NavPage.PushProviderAsync(page);
        }

        void TimezonePicker_OnTimezoneSelected(string timezone)
        {
            (source as ITimezonePickedReciver).RecivedTimezone(timezone);
        }

        void Source_OnAppearingEvent()
        {
            this.TimezonePickerViewModel?.Dispose();
            this.TimezonePickerViewModel = null;
            // unregister event
            source.OnAppearingEvent -= Source_OnAppearingEvent;
            source = null;
        }
    }
}
