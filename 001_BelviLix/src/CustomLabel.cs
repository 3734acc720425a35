using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The label of the checkbox and code controls.
    /// </summary>
    public class CustomLabel : Label
    {
    }
}
