/*
 * Capture page that binds the CaptureViewModel and, on iOS only, lifts the button named btn above
 * the on-screen keyboard.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using Autofac;
using BelviLix.Domain.Services;

namespace BelviLix
{
    public partial class CapturePage : BindableNavigablePage<CaptureViewModel>, IKeyboardHandler
    {

        public CapturePage(CaptureViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            if (Device.RuntimePlatform == "iOS")
            {

                // While the keyboard is open, the bottom margin equals the reported keyboard
                // height, e.g. 300; it returns to zero when the keyboard closes.
                if (keyboardOpen)
                    btn.Margin = new Thickness(0, 0, 0, keyboardHeight);
                else
                    btn.Margin = new Thickness(0, 0, 0, 0);
            }
        }
    }
}
