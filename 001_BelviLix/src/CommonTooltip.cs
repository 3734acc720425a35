using Xamarin.Forms;

namespace CBA.Core.Common
{
    /// <summary>
    /// A tooltip's icon: a star drawn in one colour when selected and another when not. Taps go to the gesture
    /// recognizers the view is given.
    /// </summary>
    public class CommonTooltip : ContentView
    {
        private readonly Label star = new Label { Text = "\u2605", HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
        private Color starColor;
        private Color unselectedStarColor;
        private bool isSelected;

        public CommonTooltip()
        {
            Content = star;
        }

        public Color StarColor { get => starColor; set { starColor = value; Refresh(); } }

        public Color UnselectedStarColor { get => unselectedStarColor; set { unselectedStarColor = value; Refresh(); } }

        public bool IsSelected { get => isSelected; set { isSelected = value; Refresh(); } }

        private void Refresh() => star.TextColor = isSelected ? starColor : unselectedStarColor;
    }
}

namespace BelviLix.Common
{
    /// <summary>
    /// The colours the reader and receipt views name.
    /// </summary>
    public static class ConstantManager
    {
        public static Color DarkBlueColor => BelviLix.Colors.DefaultBlue;
    }
}

namespace BelviLix
{
    /// <summary>
    /// The texts the receipt fields' tooltip shows.
    /// </summary>
    public static class LocalizationManager
    {
        public const string SimpleSMSSupportMessage = "Text-message receipts go to the phone number entered, in the US only. Message and data rates may apply.";

        // The reader popup's location permission prompt (CardReaderConnectPopup4, Android).
        public const string LocationPermissionRuntimeBeforMessage = "The card reader is found over Bluetooth, which needs the location permission. Open Settings to allow it.";
        public const string LocationPermissionRuntimeBeforRationaleMessage = "The card reader is found over Bluetooth, which needs the location permission. Allow it now?";
        public const string LocationPermissionRuntimeBeforRequestButton = "Allow";
        public const string LocationPermissionRuntimeGrantedButton = "Settings";
        public const string LocationPermissionRuntimeBeforCancelButton = "Not now";
        public const string ConfirmationSoftwareKeyboardCancelButtonLabel = "Cancel";
    }
}
