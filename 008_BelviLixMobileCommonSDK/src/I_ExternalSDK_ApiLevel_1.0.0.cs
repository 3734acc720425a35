/*
 * Two external SDK request kinds: direct ones carry a handler, and visual ones carry a visual
 * request.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.Common.SDK
{
	public interface IExternalSDKDirectRequest : IExternalSDKRequestBase
	{
		ISDKDirectRequestHandler DirectRequestHandler { get; }
	}

	public interface IExternalSDKVisualRequest : IExternalSDKRequestBase
	{
		ISDKVisualRequest visualRequest { get; }
	}

}
