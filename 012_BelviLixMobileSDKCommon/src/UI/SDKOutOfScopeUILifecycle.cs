/*
 * Runs the exit path of the SDK user interface: card reader cleanup first, then the callbacks the
 * host supplied through SetExitEvents. Register adds the class to Autofac as a single instance for
 * ISDKOutOfScopeUILifecycle, so callbacks set once are seen by every consumer resolved from that
 * container. An SDK-initiated close runs only the SDK exit callback, while an external exit runs
 * both callbacks.
 */
using Autofac;
using BelviLix.Common;
using System;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.SDK.Common.UI
{
    public class SDKOutOfScopeUILifecycle : ISDKOutOfScopeUILifecycle, IDisposable
    {
        private readonly IVP3300Manager _cardReaderManager;
        private readonly ViewModelResolver _viewModelResolver;
        private readonly ILogger _logger;
        private Action _mabyeOnExternalExitEvent;
        private Action _onSDKExitEvent;

        private IVP3300Manager CardReaderManager => _cardReaderManager;
        private ViewModelResolver ViewModelResolver => _viewModelResolver;
        private ILogger Logger => _logger;

        private Action MabyeOnExternalExitEvent { set => _mabyeOnExternalExitEvent = value; }
        private Action OnSDKExitEvent { set => _onSDKExitEvent = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetExitEvents(Action maybeExternalExit, Action sdkExit)
        {
            // Either callback may be null, and the exit methods skip a null one. Calling this
            // again replaces both callbacks.
            _mabyeOnExternalExitEvent = maybeExternalExit;
            _onSDKExitEvent = sdkExit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Register(ref ContainerBuilder builder) =>
            builder.RegisterType<SDKOutOfScopeUILifecycle>()
                .As<ISDKOutOfScopeUILifecycle>()
                .SingleInstance();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SDKOutOfScopeUILifecycle(ViewModelResolver viewModelResolver, IVP3300Manager cardReaderManager,
                                        ILogger logger)
        {
            _viewModelResolver = viewModelResolver;
            _cardReaderManager = cardReaderManager;
            _logger = logger;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnSleep()
        {
            // once user has closed the sdk ui
            // no need to propagte tab or anything
            // too much movement for a pass thru app.
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseSDKUserInterface()
        {
            OnSDKUserInterfaceClosed();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnExternalExit()
        {
            // Cleanup runs before the callbacks, so it has finished by the time host code is
            // called.
            _cardReaderManager.TryCleanUpForExternalExit();

            _mabyeOnExternalExitEvent?.Invoke();
            // The external callback is cleared after one use, so a second external exit runs only
            // the cleanup and the SDK exit callback. The SDK exit callback is kept and runs on
            // every exit.
            _mabyeOnExternalExitEvent = null;
            _onSDKExitEvent?.Invoke();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnSDKUserInterfaceClosed()
        {
            _cardReaderManager.TryCleanUpForSDKExit();
            _onSDKExitEvent?.Invoke();
        }
    }
}
