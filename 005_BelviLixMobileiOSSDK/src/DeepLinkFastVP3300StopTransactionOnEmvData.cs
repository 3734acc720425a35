/*
 * Reports that the transaction stops once EMV data arrives; the get-only property always returns
 * the constant true.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK;

public class DeepLinkFastVP3300StopTransactionOnEmvData
	: IIDTechMaybeStopTransactionOnEmvData
{
	private const bool DefaultImplementation = true;
	private const bool ToTestImplementation = false;

	/// <inheritdoc/>
	public bool StopTransactionOnEmvData { get; }
		= DefaultImplementation;
}
