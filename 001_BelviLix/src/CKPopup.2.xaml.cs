/*
 * Modal error popup whose Message and ButtonText notify their XAML bindings on change. Pressing
 * the button frame dims it to half opacity. Releasing it restores the opacity, pops the modal page
 * and, only after the pop finishes, runs the optional callback set through the write-only
 * ActionAfterPopupClosed.
 */
namespace BelviLix
{
    public partial class CKPopup : BindablePopupPage, IErrorPopup
    {
        private string message;
        private string buttonText;
        private ActionAfterClosePopupDelegate actionAfterPopupClosed;

        public string Message
        {
            get => message;
            set
            {
                message = value;
                // OnPropertyChanged with no argument takes the calling property's name, so
                // bindings to Message refresh.
                OnPropertyChanged();
            }
        }

        public string ButtonText
        {
            get => buttonText;
            set
            {
                buttonText = value;
                OnPropertyChanged();
            }
        }

        public ActionAfterClosePopupDelegate ActionAfterPopupClosed
        {
            set
            {
                actionAfterPopupClosed = value;
            }
        }

        public CKPopup()
        {
            // InitializeComponent must run first because it creates buttonFrame, which the gesture
            // recognizer attaches to.
            InitializeComponent();
            var pointer = new PointerGestureRecognizer();
            pointer.PointerPressed += Frame_OnClickBegin;
            pointer.PointerReleased += Frame_OnClickEnd;
            buttonFrame.GestureRecognizers.Add(pointer);
        }

        private void Frame_OnClickBegin(object sender, EventArgs e)
        {
            buttonFrame.Opacity = 0.5;
        }

        private async void Frame_OnClickEnd(object sender, EventArgs e)
        {
            buttonFrame.Opacity = 1;
            await Navigation.PopModalAsync();
            // With no callback set, releasing the button only pops the popup.
            actionAfterPopupClosed?.Invoke();
        }
    }
}
