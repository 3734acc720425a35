using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The frame of the checkbox controls: the box whose background and outline show the state.
    /// </summary>
    public class CustomFrame : Frame
    {
    }
}
