/*
 * A grid row for a settings menu that pushes its text into txtLabel and its command into
 * TapRecognizer, so tapping the row runs the assigned command.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingMenuItem : Grid
    {
        public string ItemText
        {
            set
            {
                txtLabel.Text = value;
            }
        }

        public Command ItemClickCommand
        {
            set
            {
                TapRecognizer.Command = value;
            }
        }

        public SettingMenuItem()
        {
            InitializeComponent();
        }
    }
}
