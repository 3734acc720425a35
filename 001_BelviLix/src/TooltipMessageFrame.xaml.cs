using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TooltipMessageFrame : CKGrid
    {
        public string Text
        {
            set
            {
                tooltipLabel.Text = value;
            }
        }

        public Command Command
        {
            set
            {
                closeFrameImage.Command = value;
            }
        }

        public TooltipMessageFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only moves the tooltip while its offset is -15 or more; once it passes -15 further calls
        /// do nothing.
        /// </summary>
        public void SmallFrameTranslationX(double X)
        {
            if (tooltipContainer.TranslationX < -15)
            {
                return;
            }

            tooltipContainer.TranslationX += X * getTranslationFactor();
            tooltipPointer.TranslationX += X * getTranslationFactor();

            // Log10(|x| - 14) - 1 is only defined for |x| > 14; at x = -24 the factor is 0, at x =
            // -114 it is 1. For |x| ≤ 15 the argument is held at 1, so the factor is -1.
            double getTranslationFactor()
            {
                return Math.Log10(Math.Max(Math.Abs(tooltipContainer.TranslationX) - 14, 1)) - 1;
            }
        }
    }
}
