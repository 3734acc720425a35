/*
 * Sets up a manual-entry screen for the SDK path. Check entry is neither editable nor visible, the
 * card-or-check selector is hidden, and every new transaction starts as a card transaction.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;
using BelviLix.Domain;
using BelviLix.Domain.Args;

namespace BelviLix
{
	public partial class ManualSDKViewModel : AbstractManualViewModel
	{
		SDKFlow Flow { get; }

		public ManualSDKViewModel() : base() { }

		public override bool IsEdit => false;

        /// <summary>
        /// Releases the flow if one is held; a null Flow is skipped.
        /// </summary>
        public override void OnManagedDispose()
        {
            Flow?.Dispose();
        }

		public override bool IsCheckSelected 
		{
			set => SetValue(() => IsCheckSelectedCore = value);
		}

		public override bool IsCheckEditable => false;

		public override bool CardOrCheckSelectorVisible => false;

		public override bool IsCheckFormVisible => false;

		/// <summary>
		/// Seeds each new transaction's arguments with the card option, which matches the hidden
		/// check form.
		/// </summary>
		protected override void ProvideInitialArgs(ref IBaseTransactionArgs args)
		{
			args.CardOrCheck = CardOrCheckOption.Card;
		}

		/// <summary>
		/// Falls back to "SDK" when the manager gives a null, empty or whitespace-only name.
		/// </summary>
		string ProvidedUserName => !string.IsNullOrWhiteSpace(ManagerProvidedUserName) ? ManagerProvidedUserName : "SDK";

		public override string LeftIcon => StandardMobileResources.IconGlyphWifi;

		public override string LeftText => "SDK";
	}
}
