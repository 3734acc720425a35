/*
 * A popup page for error messages. Its message and button text are set through write-only
 * properties that go straight to the named XAML controls. It closes itself from two frame click
 * handlers: true on click begin, false on click end.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CKPopup : BindablePopupPage, IErrorPopup
    {
        public string Message
        {
            set => MessageLbl.Text = value;
        }

        public string ButtonText { set => DismissButton.Text = value; }
        /// <summary>
        /// Each assignment adds the handler to Dismissed rather than replacing it, so setting this
        /// twice makes both handlers run.
        /// </summary>
        public ActionAfterClosePopupDelegate ActionAfterPopupClosed { set => Dismissed += value; }

        public CKPopup()
        {
            InitializeComponent();
        }

        #region Private Methods

        private void Frame_OnClickBegin(object sender, EventArgs e)
        {
            ClosePopup(true);
        }

        private void Frame_OnClickEnd(object sender, EventArgs e)
        {
            ClosePopup(false);
        }

        #endregion Private Methods
    }
}
