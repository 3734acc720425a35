/*
 * Builds the name/value parameters for an API request. These are the command value and key, plus
 * software name, software version, API version, SDK version and SDK name from application
 * settings, each added only when non-empty. Each name is added once in the constructor, so
 * Dictionary.Add does not meet a duplicate there.
 */
using System;
using System.Collections.Generic;
using BelviLix.Common;
using BelviLix.Data;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Storage;

namespace BelviLix.Domain.Models
{
    public class BaseOptions : Dictionary<String, String>
    {
        /// <summary>
        /// Returns "" for a missing key instead of throwing KeyNotFoundException. The hiding
        /// indexer applies only through a BaseOptions-typed reference; through a Dictionary or
        /// IDictionary reference the base indexer is used.
        /// </summary>
        public new String this[string key]
        {
            get
            {
                return ContainsKey(key) ? base[key] : "";
            }
            set
            {
                base[key] = value;
            }
        }

        public BaseOptions(string xKey, Commands xCommand)
        {
            // The key is checked only for commands other than ReportRelated, so report commands
            // may be built with an empty key.
            if (xCommand != Commands.ReportRelated)
                Guard.IsNullOrWhiteSpace(xKey);

            Guard.IsNullOrWhiteSpace(xCommand.Value);
            Add("xCommand", xCommand.Value);

            Add("xKey", xKey);

            var userService = new UserService(new StorageService());
            var userEmail = userService.GetPersistedUserEmail();

            var softwareName = ApplicationSettings.SoftwareName;
            if (!String.IsNullOrEmpty(softwareName))
            {
                Add("xSoftwareName", softwareName);
            }

            var softwareVersion = ApplicationSettings.SoftwareVersion;
            if (!String.IsNullOrEmpty(softwareVersion))
            {
                Add("xSoftwareVersion", softwareVersion);
            }

            var apiVersion = ApplicationSettings.ApiVersion;
            if (!String.IsNullOrEmpty(apiVersion))
            {
                Add("xVersion", apiVersion);
            }

            // The SDK values use IsNullOrWhiteSpace, so whitespace-only values are skipped. The
            // three settings above use IsNullOrEmpty and would send whitespace.
            String sdkVersion = ApplicationSettings.SdkVersion;
            if (!String.IsNullOrWhiteSpace(sdkVersion))
                Add("xSdkVersion", sdkVersion);

            String sdkName = ApplicationSettings.SdkName;
            if (!String.IsNullOrWhiteSpace(sdkName))
                Add("xSdkName", sdkName);
        }
    }
}
