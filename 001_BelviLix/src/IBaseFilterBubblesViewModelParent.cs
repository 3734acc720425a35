/*
 * Lets a parent view model hand out its filter-bubble view model.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public interface IBaseFilterBubblesViewModelParent
    {
        IBaseFilterBubblesViewModel ProvidedBubblesViewModel { get; }
    }
}
