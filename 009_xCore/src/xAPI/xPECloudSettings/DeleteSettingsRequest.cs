/*
 * Request body for deleting settings. It holds the software, client and user names, a key and a
 * settings dictionary.
 */
using xCore;
using System.Runtime.InteropServices;   //<DoNotObfuscate>

namespace xCore.xAPI.xPECloudSettings
{
    public class DeleteSettingsRequest : IApiRequest
    {
        private string SoftwareNameValue;
        /// <summary>
        /// Write-only; the setter calls ToString on the value, so assigning null throws
        /// NullReferenceException.
        /// </summary>
        public string xSoftwareName { set { this.SoftwareNameValue = value.ToString(); } }
        public string xSoftwareVersion;
        private string ClientNameValue;
        public string xClientName { set { this.ClientNameValue = value.ToString(); } }
        private string UserNameValue;
        public string xUserName { set { this.UserNameValue = value.ToString(); } }

        public string xKey;
        public solvodexDictionary xSettings;
    }
}
