/*
 * Supplies the keyboard scroller for the reset request form: it wraps scrollView and registers the
 * email entry as its only target, active while that entry has focus.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class ForgotPasswordInputView : BindableContentView<ForgotPasswordInputViewModel>
    {
		public ForgotPasswordInputView ()
		{
			InitializeComponent ();
        }

        public override KeyboardScroller CreateKeyboardScroller()
        {
            var scroller = new KeyboardScroller();
            scroller.Init(scrollView);
            scroller.Register(email, () => email.IsFocused);
            return scroller;
        }
    }
}
