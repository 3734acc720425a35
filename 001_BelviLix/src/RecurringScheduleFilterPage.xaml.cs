/*
 * Xamarin.Forms page with build-time compiled XAML, whose view model is injected and passed to the
 * base page.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecurringScheduleFilterPage : BindableNavigablePage<RecurringScheduleFilterViewModel>
    {
        public RecurringScheduleFilterPage(RecurringScheduleFilterViewModel vm) : base(vm)
        {
            // Builds the XAML controls, after the base constructor has received the view model.
            InitializeComponent();
        }
    }
}
