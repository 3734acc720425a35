/*
 * Response carrying a saved solvodexDictionary. Its constructors pass nothing, the data or an
 * exception to the matching ApiResponse constructor.
 */
using System;
using xCore;
using System.Runtime.InteropServices;   //<DoNotObfuscate>

namespace xCore.xAPI.xPECloudSettings
{
    public class SaveSettingsResponse : ApiResponse<solvodexDictionary>
    {
        public SaveSettingsResponse()
            : base() { }
        public SaveSettingsResponse(solvodexDictionary resultData)
            : base(resultData) { }
        public SaveSettingsResponse(Exception ex)
            : base(ex) { }
    }
}
