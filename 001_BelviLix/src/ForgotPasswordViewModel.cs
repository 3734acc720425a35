/*
 * Runs a two-step forgot-password flow by switching between an input child view model and a
 * confirm child view model. The flow starts on Input. While the page is showing, a validation
 * event from the input step copies its Email into the confirm step and switches to Confirm.
 */
namespace BelviLix
{
    public class ForgotPasswordViewModel : BaseViewModel
    {
        PassScreenType _currentScreen;

        public ForgotPasswordInputViewModel InputViewModel { get; }
        public ForgotPasswordConfirmViewModel ConfirmViewModel { get; }

        public bool InputVisible => CurrentScreen == PassScreenType.Input;
        public bool ConfirmVisible => CurrentScreen == PassScreenType.Confirm;

        PassScreenType CurrentScreen { 
            get => _currentScreen;
            set
            {
                SetProperty(ref _currentScreen, value);
                // The visibility flags are computed, so they need their own change notices, or
                // bound views would not swap.
                RaisePropertyChanged(nameof(InputVisible));
                RaisePropertyChanged(nameof(ConfirmVisible));
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // The handler is removed in OnDisappearing, so it only reacts while the page is
            // showing.
            InputViewModel.OnPasswordInputValidated += InputViewModel_OnPasswordInputValidated;
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            InputViewModel.OnPasswordInputValidated -= InputViewModel_OnPasswordInputValidated;
        }

        void InputViewModel_OnPasswordInputValidated()
        {
            // Email is set before the screen switch, so the confirm view already has it when it
            // appears.
            ConfirmViewModel.Email = InputViewModel.Email;
            CurrentScreen = PassScreenType.Confirm;
        }

        public ForgotPasswordViewModel(ForgotPasswordConfirmViewModel confirmViewModel, ForgotPasswordInputViewModel inputViewModel)
        {
            ConfirmViewModel = confirmViewModel;
            InputViewModel = inputViewModel;
            CurrentScreen = PassScreenType.Input;
        }
    }
}
