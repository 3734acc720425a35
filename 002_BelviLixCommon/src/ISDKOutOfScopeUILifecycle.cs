using System;

namespace BelviLix.Common
{
    /// <summary>
    /// The lifecycle of the SDK's own user interface opened out of scope (BelvilixSDKUI): the host's exit actions, run when
    /// the interface closes or the host app terminates, and the host going to the background.
    /// </summary>
    public interface ISDKOutOfScopeUILifecycle : IDisposable
    {
        void SetExitEvents(Action maybeExternalExit, Action sdkExit);

        void OnSleep();

        void CloseSDKUserInterface();

        void OnExternalExit();
    }
}
