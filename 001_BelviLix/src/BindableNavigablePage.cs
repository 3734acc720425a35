/*
 * Generic page base that ties a page to a view model of type TViewModel. The view model is passed
 * in or resolved from the current ViewModelResolver scope. It becomes the binding context unless a
 * subclass presets one, and it receives the page's appearing, disappearing, back-button and
 * keyboard calls. When a subclass presets the binding context, both that context and ViewModel get
 * the lifecycle calls. Both constructors that set a view model attach a
 * NoInternetConnectionControlTemplate, whose noInternetConnectionView child is also told of
 * keyboard changes.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using System.Runtime.CompilerServices;


namespace BelviLix
{
	public class BindableNavigablePage<TViewModel> : BindablePage, INavigableViewModelPage where TViewModel : BaseViewModel
	{
		public TViewModel ViewModel { get; protected set; }
		public INavigableViewModel NavViewModel => (INavigableViewModel)ViewModel;
		public virtual bool DisableAutoResolve => false;

		/// <summary>
		/// True when OnBindingContextPreset reported that the subclass set BindingContext itself.
		/// </summary>
		private bool hasPresetedBindingContext;

		/// <summary>
		/// Runs inside the base constructor, before any subclass constructor body. Returning true
		/// stops the constructor from binding to ViewModel.
		/// </summary>
		public virtual bool OnBindingContextPreset(TViewModel viewModel)
		{
			return false;
		}

		public BindableNavigablePage(TViewModel viewModel)
		{
			ViewModel = viewModel;
			hasPresetedBindingContext = OnBindingContextPreset(ViewModel);
			if (!hasPresetedBindingContext)
				BindingContext = ViewModel;
			ControlTemplate = new NoInternetConnectionControlTemplate();
		}

		/// <summary>
		/// A page made without its view model takes the one the current scope resolves, unless the page
		/// resolves its own (DisableAutoResolve).
		/// </summary>
		public BindableNavigablePage()
		{
			// DisableAutoResolve is read during base construction. When it is true, ViewModel,
			// BindingContext and ControlTemplate are all left unset for the subclass to fill in.
			if (DisableAutoResolve)
				return;
			ViewModel = DIContainer.Instance.Resolve<ViewModelResolver>().ResolveFromCurrentScope<TViewModel>();
			hasPresetedBindingContext = OnBindingContextPreset(ViewModel);
			if (!hasPresetedBindingContext)
				BindingContext = ViewModel;
			ControlTemplate = new NoInternetConnectionControlTemplate();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			SubscribeToViewModel();

			// A preset context gets OnAppearing first, then ViewModel gets its own call.
			if (hasPresetedBindingContext)
				(BindingContext as BaseViewModel)?.OnAppearing();
			ViewModel.OnAppearing();
		}

		protected virtual void SubscribeToViewModel()
		{
		}
		protected virtual void UnsubscribeFromViewModel()
		{
		}

		/// <summary>
		/// Keyboard changes fan out in this order: the page hook, each logical content-view child,
		/// the view model if it is an IKeyboardHandler, then the template's no-internet view.
		/// </summary>
		protected override void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
		{
			OnKeyboardOpenCloseEvent(keyboardHeight, keyboardOpen);
			var keyboardAwareChildren = LogicalContentViewChildren();
			if (keyboardAwareChildren != null && keyboardAwareChildren.Any())
			{
				foreach (var child in keyboardAwareChildren)
					child.NotifyOnKeyboardEvent(keyboardHeight, keyboardOpen);
			}
			if (ViewModel is IKeyboardHandler keyboardHandler)
			{
				keyboardHandler.OnKeyboardEvent(keyboardHeight, keyboardOpen);
			}

			// Looks the name up inside the applied ControlTemplate; a child of any other type is
			// ignored.
			var t = GetTemplateChild("noInternetConnectionView");
			if (t is NoInternetConnectionView niv)
			{
				niv.OnKeyboardEvent(keyboardHeight, keyboardOpen);
			}
		}
		public virtual void OnKeyboardOpenCloseEvent(double keyboardHeight, bool keyboardOpen)
		{

		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			UnsubscribeFromViewModel();

			if (hasPresetedBindingContext)
				(BindingContext as BaseViewModel)?.OnDisappearing();
			ViewModel?.OnDisappearing();
		}

		public override void OnDisappearingByNavigation()
		{
			(ViewModel as BaseViewModel)?.OnDisappearingByNavigation();
		}

		/// <summary>
		/// Going back from the view model that started the resolver scope resets that scope before
		/// the view model hears of the back press.
		/// </summary>
		protected override void OnBackButton()
		{
			if (ViewModel != null)
			{
				var vmRes = DIContainer.Instance.Resolve<IViewModelResolver>();

				if (vmRes.IsStartOfScope(ViewModel.GetType()))
				{
					vmRes.ResetScope();
				}
			}
			ViewModel?.OnBackButton();
		}

		/// <summary>
		/// The hardware back press counts as handled only when a view model exists and its
		/// OnBackButtonClick returns true. In that case BindablePage skips default back navigation.
		/// </summary>
		public override bool OnBackButtonClick()
		{
			return ViewModel != null && ViewModel.OnBackButtonClick();
		}

		#region INavigablePage members

		/// <summary>
		/// Navigation-bar settings with no initializer, so each reads as its type's default unless
		/// a subclass overrides it.
		/// </summary>
		public virtual bool EmptyNavBar { get; }

		public virtual string LeftIcon { get; }

		public virtual Color LeftIconColor { get; }

		public virtual EventHandler LeftIconClick { get; }

		public virtual string LeftText { get; }

		public virtual Color LeftTextColor { get; }

		public virtual EventHandler LeftTextClick { get; }

		public virtual string RightText { get; }

		public virtual Color RightTextColor { get; }

		public virtual EventHandler RightTextClick { get; }


		#endregion
	}
}
