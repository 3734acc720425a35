/*
 * Contract for an app: asynchronous foreground and background transitions, plus a synchronous
 * handler for received app-link URIs.
 */
using BelviLix;
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.SDK.Common
{
    public interface IApp : IEntryScreenUser
    {
        Task OnEnterForeground();

        Task OnEnterBackground();

        void OpenAppLinkRequestReceived(Uri uri);
    }
}
