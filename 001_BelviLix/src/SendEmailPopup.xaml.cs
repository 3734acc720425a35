/*
 * Code-behind for a popup bound to SendEmailViewModel. On iOS, keyboard events set the view
 * model's GridMargin bottom to the keyboard height, and back to zero when the keyboard closes.
 */
using AutoMapper;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class SendEmailPopup : BindablePopupPage<SendEmailViewModel>, IKeyboardHandler
    {
        public SendEmailPopup(SendEmailViewModel vm) : base(vm)
        {
            InitializeComponent();
        }

        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            if (Device.RuntimePlatform == "iOS")
            {
                ViewModel.GridMargin = new Thickness(0, 0, 0, keyboardOpen ? keyboardHeight : 0);
            }
        }
    }
}
