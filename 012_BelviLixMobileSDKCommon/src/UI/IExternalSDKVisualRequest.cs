/*
 * Adds access to an ISDKVisualRequest on top of the external SDK request contract.
 */
using Xamarin.Forms;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.SDK.Common.UI
{
    public interface IExternalSDKVisualRequest : IExternalSDKRequestBase
    {
        ISDKVisualRequest visualRequest { get; }
    }
}
