using System.Threading.Tasks;
using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// Tells that a reader was found and paired (the pairing view model, the fast link's kickstarter).
    /// </summary>
    public delegate Task DeviceFoundAndPairedDelegate(IBluetoothScannedDevice device);
}
