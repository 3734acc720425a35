/*
 * Decides which new-transaction form fields are shown for one process type, fixed at construction.
 * Refund, void and capture swap the card and amount fields for a reference number. Gift types hide
 * CVV and expiry. The remaining fields are always shown, and only AllowDuplicateVisible can change
 * after construction.
 */
using BelviLix.Data;
using System;

namespace BelviLix
{
	public partial class NewTransactionFieldsVisibilityViewModel : BaseViewModel
	{
		public NewTransactionFieldsVisibilityViewModel(TransactionProcessType type)
		{
			// None is checked through Guard before Type is assigned; the visibility rules below
			// have no branch of their own for None.
			Guard.ThrowIfTrue<ArgumentException>(type == TransactionProcessType.None,
				$"Expecting a {nameof(TransactionProcessType)} different than {TransactionProcessType.None}");

			Type = type;
		}

		TransactionProcessType Type { get; }

		/// <summary>
		/// Example: Refund gives ReferenceNumberVisible true, and ChargeAmountVisible,
		/// CardNumberVisible and ExpDateVisible false.
		/// </summary>
		public bool ReferenceNumberOnly => Type == TransactionProcessType.Refund || Type == TransactionProcessType.Void || Type == TransactionProcessType.Capture;

		public bool IsGiftTransaction =>  Type == TransactionProcessType.GiftRedeem || Type == TransactionProcessType.GiftIssue || Type == TransactionProcessType.GiftBalance;

		public bool NoReferenceNumberOnly => !ReferenceNumberOnly;

		public bool ReferenceNumberVisible => ReferenceNumberOnly;

		public bool ChargeAmountVisible => NoReferenceNumberOnly;

		public bool CardNumberVisible => NoReferenceNumberOnly;

		public bool CVVVisible
		{
			get
			{
				// The helper is asked first, so any type it accepts shows CVV even where the
				// reference-only or gift checks would hide it. ExpDateVisible has no such
				// override.
				if (NewTransactionHelper.IsCCNumAndExpDateTransactionType(Type))
					return true;
				if (ReferenceNumberOnly)
					return false;
				if (IsGiftTransaction)
					return false;
				return true;
			}
		}

		public bool ExpDateVisible
		{
			get
			{
				if (ReferenceNumberOnly)
					return false;
				if (IsGiftTransaction)
					return false;
				return true;
			}
		}

		public bool CardholderNameVisible => true;

		public bool AddressVisible => true;

		public bool CountryVisible => true;

		public bool ZipCodeVisible => true;

		public bool SendEmailReceiptVisible => true;

		public bool AllowDuplicateVisible { get; set; } = true;

		public bool AdvancedOptionsLinkVisible => true;
	}
}
