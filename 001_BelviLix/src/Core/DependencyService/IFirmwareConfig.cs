/*
 * Contract that FirmwareConfig implements: the update check, lookup of a stored reader, the update
 * file's text, and stamping a reader's configuration check time.
 */
using System;
using System.Threading.Tasks;

namespace BelviLix.Core.DependencyService
{
    public interface IFirmwareConfig
    {
        Task<FirmwareConfigResult> CheckDeviceForUpdatesAsync(PairedCardReader pairedDevice);
        Task<PairedCardReader> GetPairedDeviceFromSerialNumberAsync(string serialNumber);
        string GetFirmwarePayload(string currentFirmwareVersion);
        Task SetLastConfigurationTimestampAsync(PairedCardReader pairedDevice, DateTime now);
    }
}
