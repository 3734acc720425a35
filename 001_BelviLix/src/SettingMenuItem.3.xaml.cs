/*
 * A tappable settings row: setting the text fills its label, and each command assigned adds
 * another tap recognizer to the container.
 */
namespace BelviLix;

public partial class SettingMenuItem : Grid
{
    public string ItemText { set => ItemLabel.Text = value; }
    public Command ItemClickCommand { set => ItemContainer.GestureRecognizers.Add(new TapGestureRecognizer { Command = value }); }

    public SettingMenuItem()
    {
        InitializeComponent();
    }
}
