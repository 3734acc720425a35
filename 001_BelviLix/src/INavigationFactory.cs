/*
 * Creates IOneDigitIndicator objects, the type of INavigable's RightIconIndicator.
 */
namespace BelviLix
{
	public interface INavigationFactory
	{
        IOneDigitIndicator CreateOneDigitIndicator();
	}
}
