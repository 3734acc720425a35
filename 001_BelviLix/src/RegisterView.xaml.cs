/*
 * Shows the registration form for a RegistrationViewModel and builds the keyboard scroller that
 * scrolls scrollView when the email, password or confirm-password entry has focus.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterView : BindableContentView<RegistrationViewModel>
    {
        public RegisterView(RegistrationViewModel vm)
            : base(vm)
        {
            InitializeComponent();
        }

		public RegisterView()
		{
			InitializeComponent();
		}

		public override KeyboardScroller CreateKeyboardScroller()
		{
			KeyboardScroller keyboardScroller = new KeyboardScroller();
			keyboardScroller.Init(scrollView);
			keyboardScroller.Register(email, () => email.IsFocused);
			// The password fields register their containers but test focus on the inner entry.
			keyboardScroller.Register(passwordContainer, () => password.IsFocused);
			keyboardScroller.Register(confirmPasswordContainer, () => confirmPassword.IsFocused);
			return keyboardScroller;
		}
	}
}
