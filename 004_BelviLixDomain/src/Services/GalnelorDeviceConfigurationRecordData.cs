/*
 * Holds a device configuration as a list of PEDevice and moves it to and from string form.
 * ConvertDataToDictionary writes the whole list as one JSON string under the "devices" key, and
 * FromDto parses that JSON string back from a DTO's Devices property.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

using BelviLix.Domain.Models.PaymentEngine;
using BelviLix.Common;
using BelviLix.Mobile.Common;
using BelviLix.Mobile.Data.Storage;

namespace BelviLix.Domain.Services
{
    public class GalnelorDeviceConfigurationRecordData : IDataDictionaryConverter
    {
        private List<PEDevice> devices;
        public List<PEDevice> Devices { get { return devices; } [MethodImpl(MethodImplOptions.NoInlining)]set { devices = value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GalnelorDeviceConfigurationRecordData() { }
    
        /// <summary>
        /// The devices go as one JSON string under "devices", as the record keeps them.
        /// </summary>
        public Dictionary<string, string> ConvertDataToDictionary()
        {
            // A null list is written as an empty JSON array, "[]", so the key always holds a JSON
            // array.
            return new Dictionary<string, string>
            {
                { "devices", JsonConvert.SerializeObject(devices ?? new List<PEDevice>()) },
            };
        }

        /// <summary>
        /// The record keeps the devices as one JSON string.
        /// </summary>
        public static GalnelorDeviceConfigurationRecordData FromDto(BelviLix.Mobile.Data.Dto.HttpRequest.GalnelorDeviceConfigurationRecordDataDto dataDto)
        {
            var data = new GalnelorDeviceConfigurationRecordData();
            // A null DTO, or a null, empty or whitespace Devices string, gives an empty list
            // without calling DeserializeObject.
            data.Devices = string.IsNullOrWhiteSpace(dataDto?.Devices) ? new List<PEDevice>() : JsonConvert.DeserializeObject<List<PEDevice>>(dataDto.Devices);
            return data;
        }
    }
}
