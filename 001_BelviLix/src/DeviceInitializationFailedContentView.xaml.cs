/*
 * Loads the XAML for a content view bound to NewDeviceViewModel and shown when device
 * initialization fails.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class DeviceInitializationFailedContentView : BindableContentView<NewDeviceViewModel>
    {
        #region Constructor
        public DeviceInitializationFailedContentView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
