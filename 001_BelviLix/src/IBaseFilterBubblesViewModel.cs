/*
 * Exposes a command that removes a given filter bubble.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public interface IBaseFilterBubblesViewModel
    {
        Command<BindableFilterBubble> RemoveBubbleCommand { get; }
    }
}
