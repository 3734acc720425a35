/*
 * Keeps the general information content usable while the on-screen keyboard is shown. A button
 * container stays hidden until the keyboard opens. The container's bottom padding and the scroll
 * view's margin and padding follow the keyboard height, with separate rules for iOS and Android.
 * On Android they also depend on whether the platform already resizes the content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace BelviLix {
    public partial class GeneralInformationPage: BindableContentView<GeneralInformationViewModel>, IKeyboardHandler {
        
        public GeneralInformationPage(GeneralInformationViewModel vm): 
                base(vm) {
            this.InitializeComponent();
            this.buttonContainer.IsVisible = false;
        }

        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                buttonContainer.IsVisible = keyboardOpen;
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // On iOS the padding is the keyboard height minus the bottom safe-area inset;
                    // the Android branch below adds the full height only when the platform does
                    // not resize the content itself.
                    buttonContainer.Padding = new Thickness(0d, 0d, 0d, keyboardOpen ? keyboardHeight - Dimens.SafeAreaInsetsBottom : 0d);
                }
                if (Device.RuntimePlatform == Device.Android && !PlatformKeyboardConfiguration.IsContentResizedAfterKeyboardOpen)
                {
                    buttonContainer.Padding = new Thickness(0d, 0d, 0d, keyboardOpen ? keyboardHeight : 0d);
                }
            });
            Android_InvokeOnMainThread(()=>
            {
                // Without platform resizing, the scroll view's bottom margin makes room for the
                // keyboard.
                if (keyboardOpen && !PlatformKeyboardConfiguration.IsContentResizedAfterKeyboardOpen)
                {
                    scroll.Margin = new Thickness(10d,0d, 10d, keyboardHeight);
                }
                else
                    scroll.Margin = new Thickness(10d,0d, 10d, 0);
            });

            iOS_InvokeOnMainThread(() =>
            {
                if (scroll != null)
                {
                    scroll.Margin = new Thickness(10d, 0d, 10d, keyboardHeight);
                    if (keyboardOpen)
                    {
                        // With the keyboard open the bottom padding drops to 65; on close it
                        // returns to ClosedKeyboardContentPadding.
                        scroll.Padding = new Thickness(scroll.Padding.Left, scroll.Padding.Top, scroll.Padding.Right, 65d);
                    }
                    else
                    {
                        scroll.Padding = ClosedKeyboardContentPadding;
                    }
                }
            });
        }


        private Thickness ClosedKeyboardContentPadding => new Thickness(scroll.Padding.Left, scroll.Padding.Top, scroll.Padding.Right, ClosedKeyboardContentBottomPadding);


        private double ClosedKeyboardContentBottomPadding
        {
            get
            {
                // For example, with a bottom inset of 20 this returns 90 on iOS and 140 on
                // Android.
                var bottom = 70d + Dimens.SafeAreaInsetsBottom;
                if (Device.RuntimePlatform == Device.Android)
                {
                    bottom += 50d;
                }
                return bottom;
            }
        }
    }
}
