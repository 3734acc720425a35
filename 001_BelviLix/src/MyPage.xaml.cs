/*
 * Event handlers for a navigable page. All but two of them get a view model, either from the
 * Autofac container or by constructing it directly, and hand it to the navigation service, which
 * presents the matching page modally. LoadSettings and the reset handler instead pass the settings
 * manager's current device info to ResponseInfoToText, and the reset handler first writes a
 * startup-device preference.
 */
namespace BelviLix
{
    using Autofac;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyPage : BindableNavigablePage<StubViewModel>
    {
        private void LoadSettings(object sender, System.EventArgs e)
        {
            ResponseInfoToText(Helpers.SettingsManager.Instance.CurrentDeviceInfo);
        }

        private void OpenAdvancedOptions(object sender, System.EventArgs e)
        {
            // Built directly with a title, a false flag and an empty fast observable collection,
            // so the options popup opens with no items in it.
            NavigationService.PresentModallyAsync<OptionsView>(new OptionsViewModel("Advanced options", false, new ObservableCollectionFast<BindableOptionsViewItem>()));
        }

        private void OpenNewTransaction(object sender, System.EventArgs e)
        {
            var saleViewModel = Container.Resolve<SaleViewModel>();

            NavigationService.PresentModallyAsync<NewTransactionPage>(saleViewModel);
        }

        private void OpenNewTransactionCustomer(object sender, System.EventArgs e)
        {
            // Resolved through the container so its dependencies are injected, unlike the directly
            // constructed options view model above.
            var viewModel = Container.Resolve<NewCustomerViewModel>();
            NavigationService.PresentModallyAsync<NewCustomerPage>(viewModel);
        }

        private void OpenNewFollowUpTransaction(object sender, System.EventArgs e)
        {
            // The follow-up handler presents the home page, backed by a home view model resolved
            // from the container.
            var viewModel = Container.Resolve<HomeViewModel>();
            NavigationService.PresentModallyAsync<HomePage>(viewModel);
        }

        private void OpenDeviceConfiguration(object sender, System.EventArgs e)
        {
            var s = new BelviLix.DeviceInfoModel();

            // The freshly created model is replaced at once by the settings manager's current
            // device info.
            s = BelviLix.Helpers.SettingsManager.Instance.CurrentDeviceInfo;
            var viewModel = Container.Resolve<DeviceConfigurationSettingsViewModel>();
            NavigationService.PresentModallyAsync<DeviceConfigurationSettingsPage>(viewModel);
        }

        private void Button_Clicked(object sender, System.EventArgs e)
        {
            var viewModel = Container.Resolve<SaleViewModel>();
            // Unlike OpenNewTransaction, this instance gets a back action that pops the navigation
            // stack. The pop is wrapped in InvokeOnMainThreadAsync, so it runs on the UI thread
            // whichever thread invokes the callback.
            viewModel.BackFunctionality = () => Device.InvokeOnMainThreadAsync(() => NavigationService.PopAsync());
            NavigationService.PresentModallyAsync<NewTransactionPage>(viewModel);
        }

        private void ResetLegacyBehaviourEnableBluetoothAndMakeDefaultIfSwiped(object sender, System.EventArgs e)
        {
            // Stores the Android platform name under the old startup-device key, then re-renders
            // the current device info the same way LoadSettings does.
            Xamarin.Essentials.Preferences.Set(PrefConstants.OldStartUpDevice, Xamarin.Essentials.DevicePlatform.Android.ToString());
            ResponseInfoToText(Helpers.SettingsManager.Instance.CurrentDeviceInfo);
        }

        private void OpenPESwipe(object sender, System.EventArgs e)
        {
            NavigationService.PresentModallyAsync<PESwipeNewTransactionPage>(Container.Resolve<AppPESwipeViewModel>());
        }
    }
}
