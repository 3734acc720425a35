/*
 * Bordered entry that runs a command when tapped. A control is created over the existing controls,
 * and clicking it executes the stored command with a null parameter.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SLSelectorWithBorder : SLEntryWithBorder
{
    #region Public properties
    public Command Command { set => this.CommandBackingField = value; }
    #endregion

    public SLSelectorWithBorder()
    {
    }

    #region Method to set boxView with tap command
    internal void TrySetAndCreateClickableBoxViewOverControls()
    {
        // Without a command, no overlay is created.
        if (this.CommandBackingField is null)
        {
            return;
        }

        this.CreateControlOverControls(new Point(0, 0));
    }

    private void OnControlClicked() => this.CommandBackingField?.Execute(null);
    #endregion
}
