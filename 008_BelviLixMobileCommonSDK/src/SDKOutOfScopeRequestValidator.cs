/*
 * Reuses the base request validator for visual requests and adds no members.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.Common.SDK
{
	public class SDKOutOfScopeRequestValidator : SDKRequestBaseValidator<ISDKVisualRequest>
	{
	}
}
