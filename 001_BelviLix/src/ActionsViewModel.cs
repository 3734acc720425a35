/*
 * Holds bindable state for an actions menu: a collection of action buttons, an optional big button
 * with its text, and commands that open and close a popup. Assigning a big-button delegate sets
 * the button's visibility, and that visibility also decides whether the popup page may open.
 * ExecuteActionAsync runs a chosen action after it starts to dismiss the popup.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;

namespace BelviLix
{ 
	public partial class ActionsViewModel : BaseViewModel
	{ 
		private ObservableCollectionFast<BindableActionButton> _actions;
		public ObservableCollectionFast<BindableActionButton> Actions
		{
			get
			{
				return _actions;
			}
		}

		private ActionAsync _bigButtonClickDelegate;
		/// <summary>
		/// A non-null delegate shows the big button, while null hides it and so makes
		/// CanOpenActionsPopupPage true.
		/// </summary>
		public ActionAsync BigButtonClickcDelegate
		{
			set
			{
				_bigButtonClickDelegate = value;
				IsBigButtonVisible = value is not null;
			}
		}

		public void HookOnCollectionChangedToActions(bool hook)
		{ 
		}

		/// <summary>
		/// Subscribed in the constructor, this answers every change to Actions with a reset
		/// notification.
		/// </summary>
		private void Actions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			Actions.FireCollectionReset();
		}

		public bool CanOpenActionsPopupPage
		{
			get => ! _isBigButtonVisible;
		}

		private bool _isBigButtonVisible;
		public bool IsBigButtonVisible
		{
			set
			{
				_isBigButtonVisible = value;
				OnPropertyChanged();
			}
		}

		private string BigButtonText
		{
			set
			{
				_bigButtonText = value;
			}
		}

		/// <summary>
		/// The private setter raises no notification, so this method raises the change for
		/// BigButtonDisplayText, which reads the same field.
		/// </summary>
		public void SetBigButtonText(string text)
		{
			BigButtonText = text;
			OnPropertyChanged(nameof(BigButtonDisplayText));
		}

		private string _bigButtonText;
		public string BigButtonDisplayText
		{
			get => _bigButtonText;
		}

		private Command _bigButtonCommand;
		public Command BigButtonCommand
		{
			get => _bigButtonCommand;
		}

		public ActionsViewModel()
		{ 
			_actions = new ObservableCollectionFast<BindableActionButton>();
			Actions.CollectionChanged += Actions_CollectionChanged;
		}

		private Command _openActionsPopupCommand;
		public Command OpenActionsPopupCommand
		{
			get => _openActionsPopupCommand;
		}

		private Command _closeActionsPopupCommand;
		public Command CloseActionsPopupCommand
		{
			get => _closeActionsPopupCommand;
		}

		private bool _navigating;
		public bool Navigating
		{
			set
			{
				_navigating = value;
				OpenActionsPopupCommand.ChangeCanExecute();
			}
		}

		/// <summary>
		/// Reads both CanExecute states first and then re-queries both commands. The finally block
		/// re-queries again only if either state was false, for example open true and close false.
		/// </summary>
		private async void OnOpenActionsPopup()
		{  
			var openState = OpenActionsPopupCommand.CanExecute(null);
			var closeState = CloseActionsPopupCommand.CanExecute(null);

			try
			{
				OpenActionsPopupCommand.ChangeCanExecute();
				CloseActionsPopupCommand.ChangeCanExecute();
				 
			}
			finally
			{
				if (! (openState && closeState))
				{
					OpenActionsPopupCommand.ChangeCanExecute();
					CloseActionsPopupCommand.ChangeCanExecute();
				}
			}
		}

		private async void OnCloseActionsPopup()
		{ 
			var openState = OpenActionsPopupCommand.CanExecute(null);
			var closeState = CloseActionsPopupCommand.CanExecute(null);

			try
			{
				OpenActionsPopupCommand.ChangeCanExecute();
				CloseActionsPopupCommand.ChangeCanExecute();
				 
			}
			finally
			{
				if (!(openState && closeState))
				{
					OpenActionsPopupCommand.ChangeCanExecute();
					CloseActionsPopupCommand.ChangeCanExecute();
				}
			}
		}

		/// <summary>
		/// Starts popping the actions popup without awaiting it and waits 500 ms before awaiting
		/// the action. It then calls PopPopupPageAsync(true) only when closePopup is true. Any
		/// exception from these steps is caught and dropped.
		/// </summary>
		private async Task ExecuteActionAsync(ActionAsync action, bool closePopup, TaskCompletionSource placeHolder = null)
		{
			try
			{
				PopActionsPopupPageAsync();
				await Task.Delay(500);

				await action();

				if (closePopup)
				    await SL.Current.PopPopupPageAsync(true);
			}
			catch(Exception ex)
			{
				_ = ex;
			}
		}
	}
 
	public class BindableActionButton
	{
		public string Icon
		{
			get;
		}

		public string Text
		{
			get;
		}

		public Command ClickCommand
		{
			get;
		}

		public BindableActionButton(string icon, string text, bool isEnabled, Action clickAction)
		{ 
		} 
	}
}
