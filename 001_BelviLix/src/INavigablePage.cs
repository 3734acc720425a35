/*
 * Tells whether a page's navigation bar is empty.
 */
namespace BelviLix
{
    public interface INavigablePage
    {
        bool EmptyNavBar { get; }
    }
}
