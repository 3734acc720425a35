/*
 * Lists the command types the SDK and the app handle, and turns the SDK list into comma-separated
 * names through Commands.ConvertFromTypeToString. Each list is a new array built per call, so a
 * caller can change it without affecting later results.
 */
using System;
using System.Linq;

namespace BelviLix.Common
{
    /// <summary>
    /// Class with methods indicating what commands you support within your application/SDK
    /// </summary>
    public static class SupportedCommands
    {
        public static CommandType[] GetSDKSupportedCommands()
        {
            return new CommandType[]
            {
                CommandType.CCSale, 
                CommandType.CCCredit,
                CommandType.CCAuthOnly, 
                CommandType.CCCapture
            };
        }

        /// <summary>
        /// Joins four names with ", " in the order sale, credit, auth-only, capture.
        /// </summary>
        public static string GetSDKSupportedCommandsAsCSV()
        {
            CommandType[] commands = GetSDKSupportedCommands();
            var xStrCommands = commands.Select(c => Commands.ConvertFromTypeToString(c));
            return string.Join(", ", xStrCommands);
        }

        /// <summary>
        /// Of the four SDK commands only CCCapture passes the reference-number check, so one name
        /// comes back.
        /// </summary>
        public static string GetSDKRefNumSupportedCommandsAsCSV()
        {
            var strCommands = GetSDKSupportedCommands()
                                  .Where(cmd => CommandTypeValidator.IsReferenceNumberCommand(cmd))
                                  .Select(cmdType => Commands.ConvertFromTypeToString(cmdType)).ToArray();

            return string.Join(", ", strCommands);
        }

        /// <summary>
        /// Sale, credit and auth-only pass here, giving three names. Capture is dropped.
        /// </summary>
        public static string GetSDKCardNumberSupportedCommandsAsCSV()
        {
            var strCommands = GetSDKSupportedCommands()
                                  .Where(cmd => CommandTypeValidator.IsCardNumberCommand(cmd))
                                  .Select(cmdType => Commands.ConvertFromTypeToString(cmdType)).ToArray();

            return string.Join(", ", strCommands);
        }

        /// <summary>
        /// The app adds gift issue and redeem to sale, credit and auth-only, but leaves out
        /// capture.
        /// </summary>
        public static CommandType[] GetAppSupportedCommands()
        {
            return new CommandType[]
            {
                CommandType.CCSale,
                CommandType.CCCredit,
                CommandType.CCAuthOnly, 
                CommandType.GiftIssue,
                CommandType.GiftRedeem
            };
        }

        public static CommandType[] GetAppFollowUpSupportedCommands()
        {
            return new CommandType[]
            {
                CommandType.CCSale, 
                CommandType.CCCredit,
                CommandType.CCAuthOnly
            };
        }

        /// <summary>
        /// Blank text, or text that converts to None, gives false. Otherwise the converted type
        /// must appear exactly once in the SDK list, so a capture command passes and a void command
        /// does not.
        /// </summary>
        public static bool IsCommandSupportedByExternalSDK(string xCommand)
        {
            if (string.IsNullOrWhiteSpace(xCommand))
                return false;
            
            CommandType commandType = Commands.ConvertToType(xCommand);

            if (commandType == CommandType.None)
                return false;

            CommandType[] supportedCommands = GetSDKSupportedCommands();

            try
            {
                return supportedCommands.Count(e => e == commandType) == 1;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
