/*
 * Frame subtype from Xamarin.Forms with no members beyond an empty constructor.
 */
#pragma warning disable CS9269

#nullable disable

namespace BelviLix
{
  public class RotatedFrame : global::Xamarin.Forms.Frame
  {
    public RotatedFrame()
    {
    }

  }
}
