using Xamarin.Forms;

namespace BelviLix
{
    public partial class MyPage
    {
        DIContainer Container => DIContainer.Instance;

        /// <summary>
        /// Shows the device info as the page's text.
        /// </summary>
        void ResponseInfoToText(DeviceInfoModel info) =>
            Content = new Label { Text = $"Start-up device: {info.StartUpDevice}" };
    }
}
