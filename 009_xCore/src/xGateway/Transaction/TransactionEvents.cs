/*
 * Declares the callback signature for a finished transaction.
 */
namespace xCore.xGateway.Transaction
{
	/// <summary>
	/// Handlers receive the Request together with its Response.
	/// </summary>
	public delegate void OnTransactionComplete(Request request, Response response);
}
