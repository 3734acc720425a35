/*
 * A Border subclass adding no behavior beyond Border itself.
 */
namespace BelviLix;

public class ClickableBorder : Border
{
	public ClickableBorder()
	{
    }
}
