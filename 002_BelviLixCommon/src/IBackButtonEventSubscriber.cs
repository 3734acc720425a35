/*
 * Start attaches to the back-button source and Stop detaches from it.
 */
namespace BelviLix.Common
{
    public interface IBackButtonEventSubscriber
    {
        void Start();

        void Stop();
    }
}
