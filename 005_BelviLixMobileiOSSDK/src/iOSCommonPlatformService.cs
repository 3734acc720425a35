using Xamarin.Forms;

namespace BelviLix.Mobile.iOS.SDK
{
    public class iOSCommonPlatformService : ICommonPlatformService
    {
        /// <summary>
        /// Android-only hook, so it does nothing on iOS.
        /// </summary>
        public void Android_ShowKeyboard(VisualElement visual)
        {
            //Left blank by design
        }

        public void CloseKeyboard()
        {
            //Left blank by Design
        }
    }
}
