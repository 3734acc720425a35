/*
 * Keeps a list of paired card readers as JSON in key-value storage, with one entry per serial
 * number, and decides whether a connected reader needs a firmware or configuration update.
 * CheckDeviceForUpdatesAsync adds or refreshes the reader's entry and compares its firmware with
 * the single version held here. SetLastConfigurationTimestampAsync stamps an existing entry and
 * throws if there is none, so it has to follow a check for the same reader.
 * GetPairedDeviceFromSerialNumberAsync reads an entry back, and GetFirmwarePayload supplies the
 * text of the update file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using BelviLix.Mobile.Data.Storage;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace BelviLix.Core.DependencyService
{
    public class FirmwareConfig : IFirmwareConfig
    {
        /// <summary>
        /// Storage key of the JSON array of PairedCardReader entries; each method here reads or
        /// rewrites the whole array under it.
        /// </summary>
        private const string KEY = "paired_card_readers";
        /// <summary>
        /// A reader whose FirmwareVersion differs from this text is told to update to it.
        /// </summary>
        private const string LAST_FIRMWARE_VERSION = "VP3300 Bluetooth NEO v1.01.193";
        private IStorageService storageService;

        public FirmwareConfig(IStorageService storageService)
        {
            this.storageService = storageService;
        }


        public async Task<FirmwareConfigResult> CheckDeviceForUpdatesAsync(PairedCardReader pairedDevice)
        {
            try
            {
                // A null device throws here, and the catch below turns that into a result with
                // Succeeded false and this message.
                if (pairedDevice == null)
                    throw new ApplicationException("Avoiding check since pairedDevice is null");

                string result = await storageService.GetAsync(KEY);
                if (string.IsNullOrEmpty(result))
                {
                    // This is the first reader ever stored, so its first-pairing time starts as
                    // the pairing time the caller set.
                    pairedDevice.FirstPairingTimeStampEver = pairedDevice.LastPairingTimeStamp;
                    await storageService.SaveAsync(KEY, JsonConvert.SerializeObject(new List<PairedCardReader>() {pairedDevice}));
                }
                else
                {
                    List<PairedCardReader> devices = JsonConvert.DeserializeObject<List<PairedCardReader>>(result);
                    var deviceInList = devices.Where(t => t.SerialNumber == pairedDevice.SerialNumber)
                        .FirstOrDefault();
                    if (deviceInList == null)
                    {
                        pairedDevice.FirstPairingTimeStampEver = pairedDevice.LastPairingTimeStamp;
                        devices.Add(pairedDevice);
                    }
                    else
                    {
                        // For a known reader, the stored check time and first-pairing time are
                        // copied into the caller's object, because the configuration check below
                        // reads that object. The stored entry takes the new firmware version and
                        // pairing time.
                        pairedDevice.LastConfigurationCheckTimeStamp = deviceInList.LastConfigurationCheckTimeStamp;
                        pairedDevice.FirstPairingTimeStampEver = deviceInList.FirstPairingTimeStampEver;
                        deviceInList.FirmwareVersion = pairedDevice.FirmwareVersion;
                        deviceInList.LastPairingTimeStamp = pairedDevice.LastPairingTimeStamp;
                    }

                    await storageService.SaveAsync(KEY, JsonConvert.SerializeObject(devices));
                }

                var checkConfiguratioUpdate = CheckIfConfigurationUpdateIsNeeded(pairedDevice);
                // This is an ordinal string inequality, so any other text, including null, asks
                // for an update; both results carry the configuration answer.
                if (pairedDevice.FirmwareVersion != LAST_FIRMWARE_VERSION)
                {
                    return new FirmwareConfigResult
                    {
                        Succeeded = true, HasToUpdateFirmware = true, NewFirmwareVersion = LAST_FIRMWARE_VERSION, HasToUpdateConfiguration = checkConfiguratioUpdate
                    };
                }

                return new FirmwareConfigResult
                {
                    Succeeded = true, HasToUpdateFirmware = false, HasToUpdateConfiguration = checkConfiguratioUpdate
                };
            }
            catch (Exception ex)
            {
                // Storage and JSON failures also end here, and HasToUpdateFirmware and
                // HasToUpdateConfiguration stay null.
                return new FirmwareConfigResult {Succeeded = false, ErrorMessage = ex.Message};
            }
        }

        /// <summary>
        /// Returns true when no configuration check time is known or the last check was more than
        /// six months before the local now. For example, a check seven months ago gives true and
        /// one five months ago gives false.
        /// </summary>
        private static bool CheckIfConfigurationUpdateIsNeeded(PairedCardReader pairedDevice)
        {
            bool checkConfiguratioUpdate = false;
            if (!pairedDevice.LastConfigurationCheckTimeStamp.HasValue)
            {
                Console.WriteLine("JSON configuration is needed, first pairing detected");
                checkConfiguratioUpdate = true;
            }
            else if (pairedDevice.LastConfigurationCheckTimeStamp.Value < DateTime.Now.AddMonths(-6))
            {
                Console.WriteLine($"6 months passed since first pairing -> {pairedDevice.LastConfigurationCheckTimeStamp}");
                checkConfiguratioUpdate = true;
            }

            return checkConfiguratioUpdate;
        }

        public string GetFirmwarePayload(string currentFirmwareUpdate)
        {
            // Takes the text after " v": for the constant above that is "1.01.193", which parses
            // to 1, 1 and 193. If " v" is absent, IndexOf gives -1 and the substring starts at
            // index 1.
            var payload = currentFirmwareUpdate.Substring(currentFirmwareUpdate.IndexOf(" v") + 2);
            // Parse throws on a part that is not a number, and the indexing throws when there are
            // fewer than three parts; either exception reaches the caller.
            var firstNum = Int32.Parse(payload.Split(new[] {'.'}, StringSplitOptions.RemoveEmptyEntries)[0]);
            var secondNum = Int32.Parse(payload.Split(new[] {'.'}, StringSplitOptions.RemoveEmptyEntries)[1]);
            var thirdNum = Int32.Parse(payload.Split(new[] {'.'}, StringSplitOptions.RemoveEmptyEntries)[2]);

            var assembly = typeof(FirmwareConfig).GetTypeInfo().Assembly;
            // The returned text is the embedded update.xml resource. GetManifestResourceStream
            // gives null when the name does not match, and the StreamReader then throws.
            Stream stream = assembly.GetManifestResourceStream($"BelviLix.Core.DependencyService.CardReaderFiles.update.xml");
            string text = "";
            using (var reader = new System.IO.StreamReader(stream))
            {
                text = reader.ReadToEnd();
            }
            return text;
        }

        public async Task<PairedCardReader> GetPairedDeviceFromSerialNumberAsync(string serialNumber)
        {
            try
            {
                // This lookup does not throw: a missing serial number, empty storage or any
                // exception all give null.
                if (string.IsNullOrEmpty(serialNumber)) return null;

                string result = await storageService.GetAsync(KEY);
                if (string.IsNullOrEmpty(result)) return null;

                List<PairedCardReader> readers = JsonConvert.DeserializeObject<List<PairedCardReader>>(result);
                // Returns the first entry whose serial number is equal under a case-sensitive
                // comparison.
                return readers.FirstOrDefault(t => t.SerialNumber == serialNumber);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Exception while getting paired device{ex}");
                return null;
            }
        }

        public async Task SetLastConfigurationTimestampAsync(PairedCardReader pairedDevice, DateTime timestamp)
        {
            // Unlike the update check, this method lets its ApplicationExceptions reach the
            // caller.
            string result = await storageService.GetAsync(KEY);
            if (string.IsNullOrEmpty(result))
            {
                throw new ApplicationException($"Storage service for paired devices does not exist, cannot save configuration check timestamp");
            }

            List<PairedCardReader> devices = JsonConvert.DeserializeObject<List<PairedCardReader>>(result);
            var deviceInList = devices.Where(t => t.SerialNumber == pairedDevice.SerialNumber)
                .FirstOrDefault();
            if (deviceInList == null)
            {
                throw new ApplicationException($"No devices found with serial number " + pairedDevice.SerialNumber +
                                               ", cannot save configuration check timestamp");
            }

            deviceInList.LastConfigurationCheckTimeStamp = timestamp;
            await storageService.SaveAsync(KEY, JsonConvert.SerializeObject(devices));
        }
    }

    /// <summary>
    /// Outcome of a check. The two nullable flags are set only when Succeeded is true, and
    /// NewFirmwareVersion only when a firmware update is due.
    /// </summary>
    public class FirmwareConfigResult
    {
        public bool? HasToUpdateFirmware { get; set; }
        public bool Succeeded { get; set; }
        public string ErrorMessage { get; set; }
        public object NewFirmwareVersion { get; set; }
        public bool? HasToUpdateConfiguration { get; set; }
    }

    /// <summary>
    /// One stored reader, serialized into and out of the JSON array; SerialNumber is the field that
    /// entries are matched on.
    /// </summary>
    public class PairedCardReader
    {
        public string SerialNumber { get; set; }
        public string FirmwareVersion { get; set; }
        public string DeviceName { get; set; }
        public DateTime? FirstPairingTimeStampEver { get; set; }
        public DateTime? LastConfigurationCheckTimeStamp { get; set; }
        public DateTime? LastPairingTimeStamp { get; set; }
    }
}
