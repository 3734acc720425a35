/*
 * Host app contract: awaitable foreground and background hooks, the Android soft-input adjust
 * mode, and received app-link URIs.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace BelviLix.Mobile.SDK.Common
{
    public interface IApp : IEntryScreenUser
    {
        Task OnEnterForeground();
        Task OnEnterBackground();
        WindowSoftInputModeAdjust AndroidInputMode { get; }
        void OpenAppLinkRequestRecived(Uri uri);
    }
}
