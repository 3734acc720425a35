using System.Runtime.CompilerServices;
using Xamarin.Forms;
using BelviLix;
using BelviLix.Common;
using BelviLix.Mobile.Common;

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// Adds no members; it only closes the base validator over ISDKVisualRequest, so visual
    /// requests use base rules.
    /// </summary>
    public partial class SDKOutOfScopeRequestValidator : SDKRequestBaseValidator<ISDKVisualRequest>
    {
    }
}
