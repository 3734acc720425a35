/*
 * Disposable lifecycle contract. SetExitEvents takes the external and SDK exit actions, and there
 * are hooks for resume, start and sleep.
 */
using System;

namespace BelviLix.Common
{
    public interface ISDKLifecycle : IDisposable
    {
        void SetExitEvents(Action externalExit, Action sdkExit);

        void OnExternalExit();

        void OnSDKExit();

        void OnResume();

        void OnStart();

        void OnSleep();
    }

}
