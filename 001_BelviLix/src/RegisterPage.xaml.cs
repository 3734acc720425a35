/*
 * Hosts the registration flow on a single page whose Content is swapped between a registration
 * view and a confirmation-code view, both sharing one RegistrationViewModel. Created views are
 * cached by type name so each is built once and reused. While visible, the page subscribes to
 * events from the view model and its nested confirmation view model. Those events drive the view
 * swap, the alerts and popping back to sign-in, and the page unsubscribes from them when it
 * disappears.
 */
using Autofac;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterPage : BindableNavigablePage<RegistrationViewModel>
    {
		/// <summary>
		/// Lazily created cache of child views keyed by their runtime type name; a later child of
		/// the same type replaces the earlier entry.
		/// </summary>
		Dictionary<string, BindableContentView> _childViews;
		Dictionary<string, BindableContentView> ChildViews
		{
			get
			{
				if (_childViews == null)
					_childViews = new Dictionary<string, BindableContentView>();
				return _childViews;
			}
		}

		public override bool SkipTokenClearOnEnterForeground { get => true; }

		public RegisterPage(RegistrationViewModel vm)
            : base(vm)
        {
            InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			SetInitialContent();
		}

		/// <summary>
		/// Returns every cached child, so after the confirmation view has been shown this yields
		/// both it and the registration view, not only the one currently displayed.
		/// </summary>
		public override IEnumerable<BindableContentView> KeyboardAwareContentViews()
		{
			return ChildViews.Values;
		}

		void SetInitialContent()
		{
			var registerView = new RegisterView(ViewModel);
			CacheChild(registerView);
			Content = registerView;
		}

		void CacheChild(BindableContentView child)
		{
			ChildViews[child.GetType().Name] = child;
		}

		/// <summary>
		/// Reuses the cached confirmation view when one exists, so a repeated event shows the same
		/// instance with its entered state instead of building a new one.
		/// </summary>
		private async void ViewModel_DisplayRegistrationConfirmationCodeUI()
		{
			var key = typeof(ConfirmRegistrationView).Name;

			ConfirmRegistrationView nextView;

			if (ChildViews.ContainsKey(key))
				nextView = (ConfirmRegistrationView)ChildViews[key];
			else
				nextView = new ConfirmRegistrationView(ViewModel);

			CacheChild(nextView);

			this.Content = nextView;
			// Called explicitly once the view is already the page Content.
			nextView.OnAppearing();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			if (ViewModel != null)
			{
				// Each += here is matched by a -= in OnDisappearing; without that, every
				// reappearance would add another handler and each event would show its alert or
				// navigate more than once.
				ViewModel.OnGoToSignIn += ViewModel_OnGoToSignIn;
				ViewModel.DisplayRegistrationConfirmationCodeUI += ViewModel_DisplayRegistrationConfirmationCodeUI;
				ViewModel.DisplayRegistrationFailureMessage += ViewModel_DisplayRegistrationFailureMessage;
				
				if (ViewModel.ConfirmRegistrationViewModel != null)
				{
					ViewModel.ConfirmRegistrationViewModel.OnRegistrationConfirmationError += ConfirmViewModel_OnRegistrationConfirmationError;
					ViewModel.ConfirmRegistrationViewModel.OnRegistrationConfirmedGoToSignIn += ConfirmViewModel_OnRegistrationConfirmedGoToSignIn;
					ViewModel.ConfirmRegistrationViewModel.DisplayCodeResendSuccessMessage += ConfirmViewModel_DisplayCodeResendSuccessMessage;
					ViewModel.ConfirmRegistrationViewModel.DisplayCodeResentFailureMessage += ConfirmViewModel_DisplayCodeResentFailureMessage;
				}
			}
		}
		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			if (ViewModel != null)
			{
				ViewModel.OnGoToSignIn -= ViewModel_OnGoToSignIn;
				ViewModel.DisplayRegistrationConfirmationCodeUI -= ViewModel_DisplayRegistrationConfirmationCodeUI;
				ViewModel.DisplayRegistrationFailureMessage -= ViewModel_DisplayRegistrationFailureMessage;

				if (ViewModel.ConfirmRegistrationViewModel != null)
				{
					ViewModel.ConfirmRegistrationViewModel.OnRegistrationConfirmationError -= ConfirmViewModel_OnRegistrationConfirmationError;
					ViewModel.ConfirmRegistrationViewModel.OnRegistrationConfirmedGoToSignIn -= ConfirmViewModel_OnRegistrationConfirmedGoToSignIn;
					ViewModel.ConfirmRegistrationViewModel.DisplayCodeResendSuccessMessage -= ConfirmViewModel_DisplayCodeResendSuccessMessage;
					ViewModel.ConfirmRegistrationViewModel.DisplayCodeResentFailureMessage -= ConfirmViewModel_DisplayCodeResentFailureMessage;
				}
			}
		}

		private async void ConfirmViewModel_DisplayCodeResendSuccessMessage(string message)
		{
			await DisplayAlert("Code resend", message, "Ok");
		}

		private async void ConfirmViewModel_DisplayCodeResentFailureMessage(string message)
		{
			await DisplayAlert("Code resend", message, "Ok");
		}

		private async void ConfirmViewModel_OnRegistrationConfirmationError(string message)
		{
			await DisplayAlert("Confirm registration", message, "Ok");
		}

		private async void ConfirmViewModel_OnRegistrationConfirmedGoToSignIn()
		{
			// DisplayAlert returns true only when the user taps Sign in; Cancel leaves the
			// confirmation view on screen.
			var goToSignIn = await DisplayAlert("Confirmation success", "Your registration was successfully confirmed.", "Sign in", "Cancel");


			if (goToSignIn)
			{
				await NavPage.PopProviderAsync();
			}
		}

		private async void ViewModel_DisplayRegistrationFailureMessage(string message)
		{
			await DisplayAlert("Registration failed", message, "Ok");
		}

		async void ViewModel_OnGoToSignIn()
		{
			if (NavPage != null)
				await NavPage.PopProviderAsync();
		}
	}
}
