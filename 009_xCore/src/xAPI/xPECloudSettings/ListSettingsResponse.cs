/*
 * Response carrying a list of strings. Its constructors pass nothing, the result list or an
 * exception to the matching ApiResponse constructor.
 */
using System;
using System.Runtime.InteropServices;   //<DoNotObfuscate>

namespace xCore.xAPI.xPECloudSettings
{
    public class ListSettingsResponse : ApiResponse<System.Collections.Generic.List<string>>
    {
        public ListSettingsResponse()
            : base() { }
        public ListSettingsResponse(System.Collections.Generic.List<string> resultData)
            : base(resultData) { }
        public ListSettingsResponse(Exception ex)
            : base(ex) { }
    }
}
