/*
 * Told when a page appears, along with its content height, and when it disappears.
 */
namespace BelviLix
{
    public interface IContentPageLifecycleObserver
    {
        void OnAppearing(double contentHeight);
        void OnDisappearing();
    }
}
