/*
 * Groups what a deep-link transaction needs: its process type, card-number arguments, form
 * visibility and redirect URI, plus two entry-option parameter names.
 */
using BelviLix.Common;
using BelviLix.Domain.Args;
using System;
namespace BelviLix
{
	public class DeepLinkParameters
	{
		public const string ParameterNameEnableDeviceInsertSwipeTap = "EnableDeviceInsertSwipeTap";
		public const string ParameterNameEnableKeyedEntry = "EnableKeyedEntry";

		public TransactionProcessType CommandType { get; set; }

		public IDeepLinkCardNumberTransactionArgs TransactionArgs { get; set; }

		public NewTransactionFormVisibilityType FormVisibility { get; set; }

		public Uri RedirectUrl { get; set; }
	}
}
