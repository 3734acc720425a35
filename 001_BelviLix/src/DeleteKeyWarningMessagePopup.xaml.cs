/*
 * XAML popup page, compiled at build time, working on a supplied KeysSettingsViewModel.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeleteKeyWarningMessagePopup : BindablePopupPage<KeysSettingsViewModel>
    {
        /// <summary>
        /// The base constructor receives the view model before InitializeComponent loads the XAML.
        /// </summary>
        public DeleteKeyWarningMessagePopup(KeysSettingsViewModel vm) : base(vm) => InitializeComponent();
    }
}
