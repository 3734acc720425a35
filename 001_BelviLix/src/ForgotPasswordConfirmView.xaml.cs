/*
 * Builds the keyboard scroller for the reset confirmation form: it wraps scrollView and registers
 * three targets, each paired with a predicate telling when its entry has focus.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class ForgotPasswordConfirmView : BindableContentView<ForgotPasswordConfirmViewModel>
    {
		public ForgotPasswordConfirmView ()
		{
			InitializeComponent ();
        }

        public override KeyboardScroller CreateKeyboardScroller()
        {
            var scroller = new KeyboardScroller();
            scroller.Init(scrollView);
            scroller.Register(code, () => code.IsFocused);
            scroller.Register(passwordContainer, () => password.IsFocused);
            scroller.Register(confirmPasswordContainer, () => confirmPassword.IsFocused);
            return scroller;
        }
    }
}
