/*
 * A labelled switch: the tap handler flips IsToggled on the inner switch, and the switch's Toggled
 * event runs ToggledCommand.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class SwitchWithText : ContentView
    {
        public SwitchWithText()
        {
            InitializeComponent();
        }

        public string Text { set => SwitchTextLabel.Text = value; }

        public double FontSize { set => SwitchTextLabel.FontSize = value; }

        /// <summary>
        /// The command captured at assignment runs with a null parameter on every Toggled event,
        /// including those caused by setting IsToggled in code. Each assignment adds another
        /// handler.
        /// </summary>
        public Command ToggledCommand
        {
            set
            {
                SplitControlSwitch.Toggled += delegate
                {
                    if (value != null)
                    {
                        value.Execute(null);
                    }
                };
            }
        }

        public bool IsToggled { set => SplitControlSwitch.IsToggled = value; get => SplitControlSwitch.IsToggled; }

        public double SeparatorSpacing { set => SeparatorLine.WidthRequest = value; }

        /// <summary>
        /// This command is attached to the tap recognizer, so it runs on taps rather than on
        /// toggles.
        /// </summary>
        public Command ToggleCommand { set => SplitControlTapGestureRecognizer.Command = value; }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            IsToggled = !IsToggled;
        }
    }
}
