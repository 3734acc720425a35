/*
 * Write-only properties pass the title to Label1 and the tap command to GestureRecognizer once the
 * XAML has loaded.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class ItemControl
    {
        public string Title { set => Label1.Text = value; }

        public Command ClickCommand
        {
            set => GestureRecognizer.Command = value;
        }

        public ItemControl()
        {
            InitializeComponent();
        }
    }
}
