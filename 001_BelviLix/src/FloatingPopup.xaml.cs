/*
 * Full-screen overlay that hosts a content view and an arrow, and resizes itself to the screen
 * whenever it becomes visible. The shift properties nudge the content by adding to its current
 * offset. TranslatePopupToClickedView later overwrites those offsets with values derived from the
 * tapped view's absolute position.
 */
using System.ComponentModel;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloatingPopup : Grid
    {
        public View Content
        {
            set
            {
                content.Content = value;
            }
        }

        /// <summary>
        /// Adds to the current offset rather than replacing it, so setting 10 twice moves the
        /// content by 20.
        /// </summary>
        public double VerticalShift
        {
            set
            {
                content.TranslationY += value;
            }
        }

        public double HorizontalShift
        {
            set
            {
                content.TranslationX += value;
            }
        }

        public FloatingPopup()
        {
            InitializeComponent();

            PropertyChanged += FloatingPopup_PropertyChanged;
        }

        private void FloatingPopup_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IsVisible))
            {
                if (IsVisible == true)
                {
                    floatingPopup.WidthRequest = CommonMethods.ScreenSize.Width;
                    floatingPopup.HeightRequest = CommonMethods.ScreenSize.Height;
                }
            }
        }

        private static void ContentPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        internal void TranslatePopupToClickedView(View clickedView)
        {
            double screenWidth = CommonMethods.ScreenSize.Width;

            // On Android only, the notch value and status bar height are added to the absolute Y.
            double viewYPosition = DeviceInfo.Platform != DevicePlatform.Android
                                    ? Clipper.AbsolutePosition(clickedView).Y
                                    : Clipper.AbsolutePosition(clickedView).Y + CommonMethods.DeviceHasNotch() + CommonMethods.DeviceInfoStatusBarHeight;

            double viewXPosition = Clipper.AbsolutePosition(clickedView).X;

            // Views within 70 units of the top pin content and arrow at 0. Otherwise, for Y = 200,
            // the content goes to 140 and the arrow to 170.
            if (viewYPosition < 70)
            {
                content.TranslationY = 0;
                arrow.TranslationY = 0;
            }
            else
            {
                content.TranslationY = viewYPosition - 60;
                arrow.TranslationY = viewYPosition - 30;
            }

            // On a 400-wide screen, X strictly between 150 and 250 puts both at 13. X of 250 or
            // more right-aligns the content 10 from the edge using its WidthRequest and leaves the
            // arrow's X unchanged. X of 150 or less puts the content at 10 and the arrow at 25.
            if (viewXPosition > ((screenWidth / 2) - 50) && viewXPosition < ((screenWidth / 2) + 50))
            {
                content.TranslationX = 13;
                arrow.TranslationX = 13;
            }
            else if (viewXPosition > screenWidth / 2)
            {
                content.TranslationX = screenWidth - (content.Content.WidthRequest + 10);
            }
            else
            {
                content.TranslationX = 10;
                arrow.TranslationX = 25;
            }
        }
    }
}
