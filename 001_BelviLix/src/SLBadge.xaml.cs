/*
 * Colors a badge by its status. Setting Status stores the value and raises a change named Status,
 * and OnPropertyChanged turns that change into a restyle. The restyle maps the status to a hex
 * color, expands it into a MaterialColor, and paints the background, stroke, text and icon from
 * its shades.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Converters;
using System.Runtime.CompilerServices;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SLBadge : ContentView
{
    #region Public properties
    public BadgeStatus Status { set { this.statusBackingField = value; this.OnPropertyChanged(); } }

    public string Text { set => this.label.Text = value; }

    public string Icon { set => this.icon.Source = value; }
    #endregion

    public SLBadge()
    {
        this.InitializeComponent();
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        if (propertyName == nameof(this.Status))
        {
            this.TrySetBadgeStyleByStatus();
        }
    }

    #region Method to set style
    private void TrySetBadgeStyleByStatus()
    {
        // Any status not listed here falls back to the same gray as InvitationNotSent.
        string colorHex = this.statusBackingField switch
        {
            BelviLix.BadgeStatus.InClubLessThanThirty => ColorHex.PrimaryPurpleMain,
            BelviLix.BadgeStatus.IsInClub => ColorHex.SecondaryPeachMain,
            BelviLix.BadgeStatus.NotInClub => ColorHex.TertiaryRedMain,
            BelviLix.BadgeStatus.InvitationSent => ColorHex.SecondaryPeachMain,
            BelviLix.BadgeStatus.InvitationAccepted => ColorHex.SuccessGreenMain,
            BelviLix.BadgeStatus.InvitationNotSent => ColorHex.DisabledGrayMain,
            BelviLix.BadgeStatus.PreferedPartner => ColorHex.PrimaryPurpleMain,
            _ => ColorHex.DisabledGrayMain
        };

        MaterialColor? color = MaterialColorConverter.ConvertFromString(colorHex) as MaterialColor;

        // If the string does not convert to a MaterialColor, the badge keeps its previous colors.
        if (color is not null)
        {
            this.border.BackgroundColor = Color.FromArgb((string)color.Color20);
            this.border.Stroke = Color.FromArgb((string)color.Color500);
            this.label.TextColor = Color.FromArgb((string)color.Color500);

            // Two statuses replace the Color500 text color with fixed colors. For example,
            // NotInClub gets purple text on a red-based border.
            this.label.TextColor = this.statusBackingField switch
            {
                BelviLix.BadgeStatus.NotInClub => Colors.Purple,
                BelviLix.BadgeStatus.IsInClub => Colors.OrangeRed,
                _ => this.label.TextColor
            };

            // The icon is tinted last, so it follows the final text color, including the two
            // overrides.
            this.icon.Color = this.label.TextColor;
        }
    }
    #endregion
}
