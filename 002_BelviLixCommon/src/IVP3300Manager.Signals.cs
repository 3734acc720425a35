using System.Threading.Tasks;

namespace BelviLix.Common
{
    /// <summary>
    /// What the reader's popups tell the manager (the pairing and card-reading view models, through
    /// their InitParams): search for a reader, or let the reader go.
    /// </summary>
    public partial interface IVP3300Manager
    {
        Task SignalAsync(VP3300SDKReaderSignal signal)
        {
            if (signal == VP3300SDKReaderSignal.StartSearchForDevice)
            {
                BluetoothScanner().Start();
                return Task.CompletedTask;
            }
            return DisconnectNow();
        }

        void DisconnectIfConnected()
        {
            if (IsConnected)
                _ = DisconnectNow();
        }
    }

    public enum VP3300SDKReaderSignal
    {
        StartSearchForDevice,
        Disconnected
    }
}
