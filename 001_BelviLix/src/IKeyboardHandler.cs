/*
 * Told the keyboard's height and whether the keyboard is open.
 */
namespace BelviLix
{
    public interface IKeyboardHandler
    {
        void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen);
    }
}
