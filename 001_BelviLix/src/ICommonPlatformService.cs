/*
 * Platform keyboard control: show the keyboard for a view on Android, or close it.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public interface ICommonPlatformService
    {
		void Android_ShowKeyboard(VisualElement visual);
        void CloseKeyboard();
    }
}
