/*
 * Reports through a constant that the transaction stops on SDK disconnect; the get-only property
 * always returns true.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK;

public class DeepLinkFastVP3300StopTransactionInDisconnect
	: IIDTechMaybeStopTransactionOnDisconnect
{
	private const bool DefaultImplementation = true;
	private const bool ToTestImplementation = false;

	/// <inheritdoc/>
	public bool StopTransactionInSDKDisconnect { get; }
		= DefaultImplementation;
}
