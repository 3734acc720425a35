/*
 * Defines a Xamarin.Forms popup page whose XAML is compiled at build time, with a view model
 * supplied by the caller.
 */
using global::Xamarin.Forms;
using global::Xamarin.Forms.Xaml;
using global::Xamarin.Forms.Internals;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecurringScheduleDeletePopup : BindablePopupPage<RecurringScheduleDeleteViewModel>
    {
        /// <summary>
        /// The base constructor receives the view model before the layout loads.
        /// </summary>
        public RecurringScheduleDeletePopup (RecurringScheduleDeleteViewModel vm) : base(vm)
		{
			InitializeComponent ();
		}
    }
}
