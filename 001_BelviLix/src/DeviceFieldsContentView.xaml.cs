/*
 * Holds the new-device input fields bound to NewDeviceViewModel. FocusIpAddressEntry lets
 * NewDevicePopupPage put the cursor in the IP address field after ShowAllContent changes.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class DeviceFieldsContentView : BindableContentView<NewDeviceViewModel>
    {
        #region Constructor
        /// <summary>
        /// Unlike the pages, this view takes no view model parameter, because a view created from
        /// XAML markup needs a parameterless constructor.
        /// </summary>
        public DeviceFieldsContentView()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Puts the cursor in the IP address field.
        /// </summary>
        public void FocusIpAddressEntry() => IpAddressEntry.Focus();

        #region Events

        void IpAddressEntry_Focused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
        }

        void IpAddressEntry_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
        }

        void PortEntry_Focused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
        }

        void PortEntry_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
        }


        #endregion
        #endregion
    }
}
