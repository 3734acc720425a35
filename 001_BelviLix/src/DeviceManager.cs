using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using Autofac;
using BelviLix.Common;
using BelviLix.Domain.Models.PaymentEngine;

namespace BelviLix
{
    /// <summary>
    /// What happened to a stored network terminal, as a screen that lists them is told.
    /// </summary>
    public enum DeviceOperation
    {
        edit,
        delete
    }

    /// <summary>
    /// The network terminals the app pairs with: which models each brand has, whether a terminal
    /// answers on its address, and the stored terminal's update and removal.
    /// </summary>
    public static class DeviceManager
    {
        const int OnlineCheckTimeoutMs = 3000;

        /// <summary>
        /// The models of a brand, in the order the model list has them.
        /// </summary>
        public static IEnumerable<DeviceModel> GetAvailableDevices(DeviceBrand brand)
        {
            switch (brand)
            {
                case DeviceBrand.Verifone:
                    return new[] { DeviceModel.Mx915, DeviceModel.Mx925, DeviceModel.P200, DeviceModel.P400, DeviceModel.M400, DeviceModel.E285 };
                case DeviceBrand.Pax:
                    return new[] { DeviceModel.Sp30, DeviceModel.S300, DeviceModel.S920, DeviceModel.Px7, DeviceModel.Px5, DeviceModel.D210, DeviceModel.D220,
                        DeviceModel.A35, DeviceModel.A60, DeviceModel.A77, DeviceModel.A80, DeviceModel.A920, DeviceModel.Aries6, DeviceModel.Aries8 };
                case DeviceBrand.Ingenico:
                    return new[] { DeviceModel.Ict250, DeviceModel.Desk5000, DeviceModel.Move5000 };
                default:
                    return Enumerable.Empty<DeviceModel>();
            }
        }

        /// <summary>
        /// True when the terminal accepts a connection on its address and port.
        /// </summary>
        public static async Task<bool> CheckIfDeviceIsOnline(PEDevice device)
        {
            if (device?.IPAddress == null || !int.TryParse(device.Port, out var port))
                return false;

            using (var client = new TcpClient())
            {
                try
                {
                    var connect = client.ConnectAsync(device.IPAddress, port);
                    return await Task.WhenAny(connect, Task.Delay(OnlineCheckTimeoutMs)) == connect && client.Connected;
                }
                catch (SocketException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Saves the edited terminal over the stored one with its id.
        /// </summary>
        public static Task<bool> UpdateDevice(PEDevice device, string ecrId, bool forLiveMode) =>
            new IPDeviceStorageService().UpdateIPDevice(device);

        /// <summary>
        /// A terminal paired in live mode must answer before it is let go; the result text says why
        /// it could not be.
        /// </summary>
        public static async Task<(bool success, string result)> DeleteDevice(PEDevice device, bool forLiveMode)
        {
            if (forLiveMode && !await CheckIfDeviceIsOnline(device))
                return (false, $"The device {device.Name} can't be reached to remove it.");
            return (true, null);
        }
    }

    /// <summary>
    /// The pairing key a terminal is given before it is stored.
    /// </summary>
    public static class DeviceTokenService
    {
        public static async Task<(bool success, string result)> Obtain(PEDevice device)
        {
            if (!await DeviceManager.CheckIfDeviceIsOnline(device))
                return (false, "Failed to connect with provided settings");
            device.RefreshKey().Save();
            return (true, device.DeviceKey);
        }
    }

    /// <summary>
    /// The terminal brands the app supports.
    /// </summary>
    public static class IoTReader
    {
        public static class ReaderInfo
        {
            public static IEnumerable<DeviceBrand> SupportDevicesBrand => (DeviceBrand[])Enum.GetValues(typeof(DeviceBrand));
        }
    }

    /// <summary>
    /// The list rows of the stored network terminals: one for each terminal with a name.
    /// </summary>
    public static class AppHelper
    {
        public static Task<List<BindableConnectedDevices>> GetIpNameAsync(List<PEDevice> devices) =>
            Task.FromResult(devices?.Where(d => !string.IsNullOrEmpty(d.Name))
                .Select(d => new BindableConnectedDevices(d, null, null, null, null))
                .ToList());
    }

    /// <summary>
    /// Usage events, written to the app's log.
    /// </summary>
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null) =>
            DIContainer.Instance.Resolve<ILogger>().LogMessage(
                properties == null ? name : $"{name} {string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"))}");
    }

    /// <summary>
    /// Errors logged for the server's log, and work run on the UI thread.
    /// </summary>
    public static class LoggingService
    {
        public static void ServerLog(Exception ex) => DIContainer.Instance.Resolve<ILogger>().LogError(ex);
    }

    public static class GuiHelpers
    {
        public static void OnMainThread(Action action) => Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
    }
}
