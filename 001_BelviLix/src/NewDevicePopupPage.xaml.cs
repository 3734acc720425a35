/*
 * Shows the new-device popup bound to NewDeviceViewModel and passes keyboard show and hide events
 * to the popup base. A view model property handler waits briefly after ShowAllContent changes,
 * then focuses the IP address field in DeviceFields.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewDevicePopupPage : BindablePopupPage<NewDeviceViewModel>, IKeyboardHandler
    {
        public NewDevicePopupPage(NewDeviceViewModel vm) : base(vm)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reacts only to ShowAllContent; any other property name falls through the switch and does
        /// nothing.
        /// </summary>
        private async void Android_ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(NewDeviceViewModel.ShowAllContent):
                    // Waits 100 ms before moving focus. Because the handler is async void, an
                    // exception thrown here is not seen by whoever raised the event.
                    await Task.Delay(TimeSpan.FromMilliseconds(100));
                    DeviceFields.FocusIpAddressEntry();
                    break;
            }
        }

        /// <summary>
        /// Implements IKeyboardHandler by forwarding the keyboard height and open state unchanged
        /// to the base popup's On_KeyboardShowHide.
        /// </summary>
        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen) => On_KeyboardShowHide(keyboardHeight, keyboardOpen);
    }
}
