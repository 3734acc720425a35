/*
 * Tells whether the platform resizes page content itself once the keyboard opens.
 */
namespace BelviLix.Common
{
    public interface IPlatformKeyboardConfiguration
    {
        bool IsContentResizedAfterKeyboardOpen { get; }
    }
}
