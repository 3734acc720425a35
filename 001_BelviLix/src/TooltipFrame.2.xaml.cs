/*
 * Frame that can be made tappable. Each set of Command or Tapped adds a new TapGestureRecognizer,
 * so earlier ones stay attached, and setting twice leaves two recognizers that both fire. The
 * constructor also attaches tapGestureRecognizer, which InitializeComponent defines.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TooltipFrame : Xamarin.Forms.Frame
    {
        public Command Command
        {
            set
            {
                TapGestureRecognizer clickableFrame = new TapGestureRecognizer();

                clickableFrame.Command = value;

                this.GestureRecognizers.Add(clickableFrame);
            }
        }

        public EventHandler Tapped
        {
            set
            {
                TapGestureRecognizer clickableFrame = new TapGestureRecognizer();

                clickableFrame.Tapped += value;

                this.GestureRecognizers.Add(clickableFrame);
            }
        }

        public TooltipFrame()
        {
            InitializeComponent();

            this.GestureRecognizers.Add(tapGestureRecognizer);
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
        }
    }
}
