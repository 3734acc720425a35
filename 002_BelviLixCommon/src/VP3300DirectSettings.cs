/*
 * Holds connection and transaction-stop options for a VP3300 reader, set through write-only
 * properties.
 */
using System.Runtime.CompilerServices;

namespace BelviLix.Common
{
    public class VP3300DirectSettings
    {
        private int _connectTimeoutSeconds;
        private bool _stopTransactionInDisconnect;
        private bool _stopTransactionOnEmvData;
        private bool _stopTransactionOnMsrData;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VP3300DirectSettings()
        {
            // The defaults are a 45-second connect timeout and stopping the transaction on
            // disconnect. The EMV and MSR flags keep the bool default of false.
            _connectTimeoutSeconds = 45;
            _stopTransactionInDisconnect = true;
        }

        /// <summary>
        /// The value is stored with no range check, so zero or negative timeouts are kept
        /// unchanged.
        /// </summary>
        public int ConnectTimeoutSeconds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _connectTimeoutSeconds = value;
        }

        public bool StopTransactionInDisconnect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _stopTransactionInDisconnect = value;
        }

        public bool StopTransactionOnEmvData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _stopTransactionOnEmvData = value;
        }

        public bool StopTransactionOnMsrData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _stopTransactionOnMsrData = value;
        }
    }
}
