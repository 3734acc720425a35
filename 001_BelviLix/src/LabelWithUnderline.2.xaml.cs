/*
 * Shows text over a colored underline; each write-only property forwards straight to a named child
 * element, so nothing is stored here and values can't be read back.
 */
#pragma warning disable CS9269

#pragma warning disable XC0022

#nullable disable

namespace BelviLix
{
  public partial class LabelWithUnderline : global::Microsoft.Maui.Controls.ContentView
  {
    public LabelWithUnderline()
    {
      this.InitializeComponent();
    }

    public string Text { set => this.label.Text = value; }

    public double UnderlineSpacing { set => this.root.RowDefinitions.First().Height = value; }

    public Color TextColor { set => label.TextColor = value; }

    public double FontSize { set => this.label.FontSize = value; }

    public Color UnderlineColor { set => this.boxView.Color = value; }

  }
}
