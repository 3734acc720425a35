/*
 * Content view for SMS MFA setup, bound to SetupMFAViewModel; tapping the phone number tip asks
 * the view model to toggle that tip.
 */
using System;
using System.Reactive.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupSMSMFAContentView : BindableContentView<SetupMFAViewModel>
    {
        public SetupSMSMFAContentView()
        {
            InitializeComponent();
        }

        private void PhoneNumberTip_Tapped(object sender, EventArgs e)
        {
            ViewModel.TogglePhoneNumberTip();
        }
    }
}
