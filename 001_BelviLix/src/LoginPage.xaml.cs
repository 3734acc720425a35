/*
 * Login screen bound to a LoginViewModel that hides the navigation bar, exposes a login event
 * which holds each handler at most once, and builds a keyboard scroller over the email and
 * password fields.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : BindableNavigablePage<LoginViewModel>
    {
        private Action<bool> onLogin;

        public override bool SkipTokenClearOnEnterForeground => true;
        public override bool DisableAutoResolve => true;

        public event Action<bool> OnLogin
        {
            add
            {
                // Contains compares delegates by equality, so adding the same handler twice leaves
                // a single registration.
                if (onLogin == null || !onLogin.GetInvocationList().Contains(value))
                {
                    this.onLogin += value;
                }
            }
            remove
            {
                // Removing a handler that was never added is silently ignored.
                if (onLogin != null && onLogin.GetInvocationList().Contains(value))
                {
                    this.onLogin -= value;
                }
            }
        }
        public LoginPage(LoginViewModel vm) : base(vm)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
        }
        public override KeyboardScroller CreateKeyboardScroller()
        {
            var scroller = new KeyboardScroller();
            scroller.Init(scrollView);
            scroller.Register(email, () => email.IsFocused);
            // Registers the password container, but its focus test checks the password entry
            // itself.
            scroller.Register(passwordContainer, () => password.IsFocused);
            return scroller;
        }
    }
}
