/*
 * Manages the SDK user interface's lifecycle around a card reader manager and a logger, and keeps
 * an exit callback that callers register through SetExitEvents. Closing the interface goes through
 * a public method that hands off to a private handler.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.Common.SDK
{
    public class SDKOutOfScopeUILifecycle : ISDKOutOfScopeUILifecycle, IDisposable
    {
        readonly IIDTechBluetoothManager _cardReaderManager;
        readonly ILogger _logger;

        Action _sdkExit;
        IIDTechBluetoothManager CardReaderManager { get => _cardReaderManager; }
        ILogger Logger => _logger;

        Action OnSDKExitEvent { set => _sdkExit = value; }

        /// <summary>
        /// Each call replaces the stored callback, and passing null clears it.
        /// </summary>
        public void SetExitEvents(Action sdkExit)
        {
            OnSDKExitEvent = sdkExit;
        }

        public SDKOutOfScopeUILifecycle(IIDTechBluetoothManager _cardReaderManager, ILogger _logger)
        {
            
        }

        public void Dispose()
        {
            
        }

        public void OnSleep()
        {
            
        }

        /// <summary>
        /// Public entry point, so callers can close the interface without reaching the private
        /// handler.
        /// </summary>
        public void CloseSDKUserInterface()
        {
            OnSDKUserInterfaceClosed();
        }

        void OnSDKUserInterfaceClosed()
        {
           
        }
    }
}
