/*
 * A navigable page that also exposes an INavigableViewModel.
 */
namespace BelviLix
{
    public interface INavigableViewModelPage
        : INavigablePage
	{
        INavigableViewModel NavViewModel { get; }
    }
}
