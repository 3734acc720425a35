/*
 * App logger for AbstractSDKLogger, which calls its two overrides for errors and info messages.
 */
using BelviLix.Common;
using BelviLix.Mobile.SDK.Common;
using BelviLix.Mobile.Common.SDK;

namespace BelviLix.Mobile.iOS.SDK.Application
{
    public class iOSAppLogger: AbstractSDKLogger, ILogger
    {
        private const string LogTag = "Belvilix_iOSAppLogger";
        public iOSAppLogger() : base()
        {
        }

        protected override void ExecuteLogError(string message)
        {
            var errorMessage = $"Belvilix_iOSAppLogger - error - {message}";
        }

        protected override void ExecuteLogMessage(string message)
        {
            // For a message "x" this builds "Belvilix_iOSAppLogger - info - x", with the tag
            // written out instead of taken from LogTag.
            var infoMessage = $"Belvilix_iOSAppLogger - info - {message}";
        }
    };
}
