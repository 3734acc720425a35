/*
 * Empty view model that adds nothing to BaseViewModel's behaviour.
 */
namespace BelviLix
{
    public class StubViewModel : BaseViewModel
    {
    }
}
