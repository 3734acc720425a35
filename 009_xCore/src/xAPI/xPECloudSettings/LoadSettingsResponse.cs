/*
 * Response carrying a loaded solvodexDictionary. Its constructors pass nothing, the data or an
 * exception to the matching ApiResponse constructor.
 */
using System;
using xCore;
using System.Runtime.InteropServices;   //<DoNotObfuscate>

namespace xCore.xAPI.xPECloudSettings
{
    public class LoadSettingsResponse : ApiResponse<solvodexDictionary>
    {
        public LoadSettingsResponse()
            : base() { }
        public LoadSettingsResponse(solvodexDictionary resultData)
            : base(resultData) { }
        public LoadSettingsResponse(Exception ex)
            : base(ex) { }
    }
}
