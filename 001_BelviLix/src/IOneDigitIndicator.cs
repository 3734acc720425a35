/*
 * A settable number and an optional IndicatorPosition, whose only member is TopRight.
 */
namespace BelviLix
{
	public interface IOneDigitIndicator
	{
        double Digit { get; set; }
        IndicatorPosition? Position { get; set; }
	}
}
