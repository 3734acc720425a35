/*
 * Hosts the company dropdown in a popup page bound to a SideMenuDBADropdownViewModel, passing each
 * appear and disappear lifecycle call to the embedded dbaPicker after the base page handles it.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DBADropdownPopupPage : BindablePopupPage<SideMenuDBADropdownViewModel>
	{
        public DBADropdownPopupPage(SideMenuDBADropdownViewModel vm) : base(vm)
        {
            InitializeComponent();
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
            dbaPicker.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            dbaPicker.OnDisappearing();
        }
	}
}
