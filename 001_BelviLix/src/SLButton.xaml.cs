/*
 * Content-view button styled through write-only properties. Normal colors go straight onto the
 * label, border or image, while disabled and active colors are stored in backing fields. A change
 * to IsEnabled restyles the label text. A change to IsEnabled or ButtonTapCommand decides whether
 * the border gets tap reactivity.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using System.Runtime.CompilerServices;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SLButton : ContentView
{
    #region Public properties

    public string Text { set => this.label.Text = value; }
    public double FontSize { set => this.label.FontSize = value; }
    public string FontFamily { set => this.label.FontFamily = value; }
    /// <summary>
    /// Kept separately because the label's TextColor is overwritten while disabled, and SetStyle
    /// must restore this color when the button is enabled again.
    /// </summary>
    private Color textColorNormal;
    public Color TextColorNormal { set { this.textColorNormal = value; this.label.TextColor = value; } }
    public Color TextColorActive { set => this.TextColorActiveBackingField = value; }
    public Color TextColorDisabled { set => this.TextColorDisabledBackingField = value; }
    public Color BorderColorNormal { set => this.BorderColorNormalBackingField = value; }
    public Color BorderColorActive { set => this.BorderColorActiveBackingField = value; }
    public Color BorderColorDisabled { set => this.BorderColorDisabledBackingField = value; }
    public Color BackgroundColorNormal { set => this.border.BackgroundColor = value; }
    public Color BackgroundColorDisabled { set => this.BackgroundColorDisabledBackingField = value; }
    public Color BackgroundColorActive { set => this.BackgroundColorActiveBackingField = value; }
    /// <summary>
    /// Raising the change here is what triggers ClickableReact; the other setters raise nothing.
    /// </summary>
    public Command ButtonTapCommand { set { this.ButtonTapCommandBackingField = value; this.OnPropertyChanged(); } }

    public string Icon
    {
        set
        {
            // A null icon hides the image instead of showing an empty one.
            this.image.IsVisible = value is not null;

            this.image.Source = value;
        }
    }
    public Color IconColorNormal { set => this.image.Color = value; }
    public Color IconColorDisabled { set => this.IconColorDisabledBackingField = value; }
    public Color IconColorActive { set => this.IconColorActiveBackingField = value; }
    #endregion

    public SLButton()
    {
        this.InitializeComponent();
        // Runs after InitializeComponent because it writes to the label created there.
        this.SetStyle();
    }

    #region Method to set style from 
    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        if (propertyName == nameof(this.IsEnabled))
        {
            this.SetStyle();
        }

        if ((propertyName == nameof(this.ButtonTapCommand)) || (propertyName == nameof(this.IsEnabled)))
        {
            this.ClickableReact(this.IsEnabled);
        }
    }

    private void SetStyle() => this.label.TextColor = this.IsEnabled ? this.textColorNormal : (Color)this.TextColorDisabledBackingField!;

    private void ClickableReact(bool addReactivity)
    {
        // Reactivity is added only when all of these hold: the button is enabled, it has a tap
        // command, and the border has neither its own Command nor any gesture recognizers.
        // Disabling the button therefore always passes false.
        bool isBorderReactivity = addReactivity && (this.ButtonTapCommandBackingField is not null);
        isBorderReactivity &= this.border.Command is null;
        isBorderReactivity &= this.border.GestureRecognizers.Count == 0;

        this.border.React(isBorderReactivity);
    }
    #endregion
}
