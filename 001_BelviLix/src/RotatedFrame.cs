#pragma warning disable CS9269

#nullable disable

namespace BelviLix
{
  public class RotatedFrame : global::Microsoft.Maui.Controls.Frame
  {
    public RotatedFrame()
    {
    }

  }
}
