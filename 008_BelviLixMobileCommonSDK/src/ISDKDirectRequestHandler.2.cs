/*
 * Holds a request and a ProcessInScope call that yields an ITransaction.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.Common.SDK
{
	public interface ISDKDirectRequestHandler
	{
		ISDKBaseRequest Request { get; }
		ITransaction ProcessInScope();
	}
}
