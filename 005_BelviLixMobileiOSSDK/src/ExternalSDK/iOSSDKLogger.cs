/*
 * Console logger for SDK mode that AbstractSDKLogger calls for error and info messages. Each
 * message is written on one line, prefixed with the logger tag and the level.
 */
using System;
using BelviLix.Common;
using BelviLix.Mobile.SDK.Common;
using BelviLix.Mobile.Common.SDK;

namespace BelviLix.Mobile.iOS.SDK.ExternalSDK
{
    public class iOSSDKLogger: AbstractSDKLogger, ILogger
    {
        private const string LogTag = "Belvilix_iOSSDKLogger";

        public iOSSDKLogger() : base()
        {
        }

        protected override void ExecuteLogError(string message)
        {
            // For a message "timeout" this writes "Belvilix_iOSSDKLogger - error - timeout".
            var errorMessage = $"Belvilix_iOSSDKLogger - error - {message}";
            Console.WriteLine(errorMessage);
        }

        protected override void ExecuteLogMessage(string message)
        {
            var infoMessage = $"Belvilix_iOSSDKLogger - info - {message}";
            Console.WriteLine(infoMessage);
        }
    }
}
