/*
 * Two yes/no guard contracts: one takes no input, the other checks a given instance of T.
 */
namespace BelviLix.Data
{
    public interface IGuardProvider
    {
        bool Guard();
    }

    public interface IGuardProvider<T>
    {
        bool Guard(T instance);
    }
}
