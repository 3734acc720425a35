/*
 * Response to a settings delete carrying a string result; it is built either empty or from an
 * exception.
 */
using System;
using xCore;
using System.Runtime.InteropServices;   //<DoNotObfuscate>

namespace xCore.xAPI.xPECloudSettings
{
    public class DeleteSettingsResponse : ApiResponse<string>
    {
        public DeleteSettingsResponse()
            : base() { }
        public DeleteSettingsResponse(Exception ex)
            : base(ex) { }
    }
}
