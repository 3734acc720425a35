/*
 * Label with an underline bar beneath it, whose set-only properties forward text, color and font
 * size to the label, and color and spacing to the underline.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelWithUnderline : ContentView
    {
        public LabelWithUnderline()
        {
            InitializeComponent();
        }

        public string Text
        {
            set
            {
                labelWithUndelineLabel.Text = value;
            }
        }

        /// <summary>
        /// Adds to the underline's vertical offset, so repeated sets accumulate.
        /// </summary>
        public Double UnderlineSpacing
        {
            set
            {
                watchUnderline.TranslationY += value;
            }
        }

        public Color TextColor
        {
            set
            {
                labelWithUndelineLabel.TextColor = value;
            }
        }

        public Double FontSize
        {
            set
            {
                labelWithUndelineLabel.FontSize = value;
            }
        }

        public Color UnderlineColor
        {
            set
            {
                watchUnderline.BackgroundColor = value;
            }
        }
    }
}
