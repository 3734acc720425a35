/*
 * Popup page with build-time compiled XAML, built around a view model passed to its constructor.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartDatePopupPage : BindablePopupPage<StartDatePopupViewModel> {
        public StartDatePopupPage(StartDatePopupViewModel vm) : base(vm) {
            // Builds the XAML-defined controls, after the base constructor has received the view
            // model.
            InitializeComponent();
        }
    }
}
