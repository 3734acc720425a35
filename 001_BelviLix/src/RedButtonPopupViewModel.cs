/*
 * View model for a popup with two labelled buttons and a large background button. The constructor
 * stores the caller's two callbacks and labels, then wires three commands. The big button only
 * closes the popup, without animation. The left and right commands go through handlers that share
 * two "executing" flags, so only the first tap on either button runs its callback. That callback
 * runs before the popup is closed with animation.
 */
namespace BelviLix
{
    public class RedButtonPopupViewModel : BaseViewModel
    {
        public delegate void ButtonDelegate();
        /// <summary>
        /// Callbacks supplied by the caller, run synchronously by the handlers before the popup
        /// closes.
        /// </summary>
        ButtonDelegate LeftButton;
        ButtonDelegate RightButton;

        private string _leftButtonText;
        private string _rightButtonText;
        private bool _executingLeftButton;
        private bool _executingRightButton;
        

        public RedButtonPopupViewModel(ButtonDelegate leftButton, string leftButtonText, ButtonDelegate rightButton, string rightButtonText)
        {
            LeftButton = leftButton;
            LeftButtonText = leftButtonText;
            RightButton = rightButton;
            RightButtonText = rightButtonText;

            // Closes without running either callback.
            BigButtonCommand = new Xamarin.Forms.Command(() => ClosePopup(false));
            LeftButtonCommand = new Xamarin.Forms.Command(() => HandleLeftButton());
            RightButtonCommand = new Xamarin.Forms.Command(() => HandleRightButton());
        }

        public string LeftButtonText
        {
            get => _leftButtonText;
            set => SetProperty(ref _leftButtonText, value);
        }

        public string RightButtonText
        {
            get => _rightButtonText;
            set => SetProperty(ref _rightButtonText, value);
        }

        public bool ExecutingLeftButton
        {
            get => _executingLeftButton;
            set => SetProperty(ref _executingLeftButton, value);
        }

        public bool ExecutingRightButton
        {
            get => _executingRightButton;
            set => SetProperty(ref _executingRightButton, value);
        }

        public Xamarin.Forms.Command BigButtonCommand { get; }
        public Xamarin.Forms.Command LeftButtonCommand { get; }
        public Xamarin.Forms.Command RightButtonCommand { get; }


        void ClosePopup(bool animated = true)
        {
            NavPage.PopProviderModalAsync(animated);
        }

        public void HandleLeftButton()
        {
            // With either flag set, a later tap returns, so a double tap on Left runs LeftButton
            // once.
            if (ExecutingRightButton || ExecutingLeftButton) return;

            // Set before the callback, so a tap arriving while it runs is ignored.
            ExecutingLeftButton = true;
            LeftButton();
            ClosePopup();
        }

        public void HandleRightButton()
        {
            if (ExecutingRightButton || ExecutingLeftButton) return;

            ExecutingRightButton = true;
            RightButton();
            ClosePopup();
        }
    }
}
