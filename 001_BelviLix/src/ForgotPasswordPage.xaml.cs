/*
 * Hosts the forgot-password flow as a page bound to ForgotPasswordViewModel. It hands its base
 * class the two content views, inputView and confirmView, both for keyboard-aware layout and as
 * logical children.
 */
using Xamarin.Forms.Xaml;
using System.Collections.Generic;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgotPasswordPage : BindableNavigablePage<ForgotPasswordViewModel>
    {
        public override bool SkipTokenClearOnEnterForeground => true;

        public ForgotPasswordPage(ForgotPasswordViewModel vm) : base (vm)
        {
            InitializeComponent ();
        }

        /// <summary>
        /// Both views are returned whichever one the view model currently shows.
        /// </summary>
        public override IEnumerable<BindableContentView> KeyboardAwareContentViews()
        {
            return new List<BindableContentView>()
            {
                inputView,
                confirmView
            };
        }

        public override IEnumerable<BindableContentView> LogicalContentViewChildren()
        {
            return new List<BindableContentView>()
            {
                inputView,
                confirmView
            };
        }
    }
}
