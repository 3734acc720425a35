/*
 * A message bar that fades in and out, with its pointer shifted to sit under an anchor element.
 * CenterWith sums the left margins and paddings up the anchor's parent chain and sets
 * PointerTranslationX. It then writes the message text and runs fade-in, hold and fade-out. A
 * debounce flag drops calls made while a run is still going.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CKSnackbar : CKGrid
    {
        /// <summary>
        /// Milliseconds: 700 to fade in, 1600 held visible and 700 to fade out, so one run takes
        /// about 3000.
        /// </summary>
        private const uint showAnim = 700;
        private const uint hideAnim = 700;
        private const uint showDuration = 1600;

        public static readonly BindableProperty PointerTranslationXProperty = BindableProperty.Create(nameof(PointerTranslationX), typeof(double), typeof(CKSnackbar), 0d, BindingMode.TwoWay);
        public double PointerTranslationX
        {
            get { return (double)GetValue(PointerTranslationXProperty); }
            set { SetValue(PointerTranslationXProperty, value); }
        }

        /// <summary>
        /// Stays true for the whole animation, so overlapping CenterWith calls return at once.
        /// </summary>
        private bool debounce = false;

        public CKSnackbar()
        {
            InitializeComponent();

            Opacity = 0;
        }

        private async Task DoAnimations()
        {
            await this.FadeTo(1, showAnim, Easing.CubicIn);

            await Task.Delay((int)showDuration);

            await this.FadeTo(0, hideAnim, Easing.CubicOut);
        }

        internal async void CenterWith(VisualElement anchorElement, string msg)
        {
            if (debounce)
                return;

            debounce = true;

            double leftSpacing = 0;

            View currentParent = anchorElement.Parent as View;
            while (currentParent != null)
            {
                leftSpacing += currentParent.Margin.Left;

                if (currentParent is Layout asLayout)
                    leftSpacing += asLayout.Padding.Left;

                currentParent = currentParent.Parent as View;
            }

            // For example, an anchor at X 50 and width 100, with ancestors adding 16 of margin and
            // padding, gives 50 + 50 - 16 - 10 = 74.
            var halfAnchorElement = anchorElement.X + (anchorElement.Width / 2) - leftSpacing - 10;
            PointerTranslationX = halfAnchorElement;
            this.message.Text = msg;

            await DoAnimations();

            debounce = false;
        }
    }
}
