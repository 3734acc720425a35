/*
 * Shows a message stretched over an anchor element, then slides the pointer, both arrows and the
 * content back to their resting position with a 750 ms cubic ease-out.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CKSnackbar : CKGrid
    {
        public double PointerTranslationX
        {
            set
            {
            }
        }

        public CKSnackbar()
        {
            InitializeComponent();
        }

        internal async void CenterWith(VisualElement anchorElement, string msg)
        {
            MessageLabel.Text = msg;

            var wrapperWidth = anchorElement.Width;
            var wrapperHeight = anchorElement.Height;
            // On iOS the bar is shifted 20 units down through TranslationY; on other platforms it
            // stays level with the anchor.
            var offsetY = Device.RuntimePlatform == Device.iOS ? 20 : 0;

            AnchorX = 0;
            AnchorY = 0;
            WidthRequest = wrapperWidth;
            HeightRequest = wrapperHeight;
            TranslationX = 0;
            TranslationY = offsetY;
            Opacity = 1;

            // WhenAny resumes after the first of the four animations completes, while the others
            // keep running. Because the method is async void, callers cannot await it.
            _ = await Task.WhenAny(
                        PointerView.TranslateTo(0, 0, 750, Easing.CubicOut),
                        PointerDowndArrow.TranslateTo(0, 0, 750, Easing.CubicOut),
                        PointerUpArrow.TranslateTo(0, 0, 750, Easing.CubicOut),
                        ContentView.TranslateTo(0, 0, 750, Easing.CubicOut)
                    );
        }
    }
}
