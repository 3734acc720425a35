using System.Collections.Generic;
using System.Linq;
using CoreBluetooth;

namespace BelviLix.Mobile.iOS.SDK
{
    /// <summary>
    /// The reader among a discovery's card-reader services (iOSVP3300BluetoothScanner): the
    /// peripheral of the first; null when there is none.
    /// </summary>
    internal static class BestPeripheral
    {
        public static CBPeripheral GetBestPeripheral(IEnumerable<CBService> services) => services.FirstOrDefault()?.Peripheral;
    }
}
