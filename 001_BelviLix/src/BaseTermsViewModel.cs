/*
 * Base view model for terms screens, whose subclasses supply the accept, decline and close
 * handlers behind the three bound commands. Setting the write-only IsAccepting flag raises change
 * notifications for itself, IsNotAccepting and RightButtonText, so the button state and label
 * bound to them refresh together.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Mobile.Common;
using Xamarin.Forms;

namespace BelviLix
{
	public abstract partial class BaseTermsViewModel : BaseViewModel
	{
		private bool _isAccepting;
		private Command _acceptCommand;
		private Command _declineCommand;
		private Command _closeCommand;
		private bool closeBusy;

		public abstract string RightButtonText { get; }

		protected abstract void HandleClose();
		protected abstract void HandleAccept();
		protected abstract void HandleDecline();

		public bool IsAccepting
		{
			set
			{
				_isAccepting = value;
				RaisePropertyChanged(nameof(IsAccepting));
				RaisePropertyChanged(nameof(IsNotAccepting));
				RaisePropertyChanged(nameof(RightButtonText));
			}
		}
		public bool IsNotAccepting => !_isAccepting;
		public Command AcceptCommand => _acceptCommand;
		public Command DeclineCommand => _declineCommand;
		public Command CloseCommand => _closeCommand;

		protected BaseTermsViewModel()
		{
			// The method groups resolve to the subclass overrides, so each command runs the
			// derived handler with no further wiring.
			_acceptCommand = new Command(HandleAccept);
			_declineCommand = new Command(HandleDecline);
			_closeCommand = new Command(HandleClose);
		}
	}
}
