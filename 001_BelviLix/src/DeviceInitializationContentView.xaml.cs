/*
 * Loads the XAML for a content view bound to NewDeviceViewModel and shown during device
 * initialization.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class DeviceInitializationContentView : BindableContentView<NewDeviceViewModel>
    {
        #region Constructor
        public DeviceInitializationContentView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
