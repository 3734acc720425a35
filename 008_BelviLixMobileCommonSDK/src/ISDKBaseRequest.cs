/*
 * Describes SDK requests: an xCommand string, transaction arguments and settable validation
 * results, with visual requests also giving a form visibility type.
 */
using BelviLix.Common;
using static System.Collections.Specialized.BitVector32;

namespace BelviLix.Mobile.Common.SDK
{
	public interface ISDKBaseRequest
	{
		string xCommand { get; }
		ISDKTransactionArgs transactionArgs { get; set; }
		public bool IsValid { get; set; }
		public string[] ValidationErrors { get; set; }
	}


	public interface ISDKVisualRequest : ISDKBaseRequest
	{
		NewTransactionFormVisibilityType FormVisibilityType { get; }
	}
}
