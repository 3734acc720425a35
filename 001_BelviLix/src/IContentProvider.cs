/*
 * Supplies a Xamarin.Forms View for a host to display.
 */
using Xamarin.Forms;

namespace BelviLix
{


    public interface IContentProvider
    {
        View ProvidedContent { get; }
    }
}
