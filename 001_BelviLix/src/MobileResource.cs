/*
 * Holds shared dialog words (Error, Success, OK, Yes, Accept, Cancel) and the Bluetooth device
 * settings texts as constants of the partial MobileResource class, whose other part holds the
 * rate-us and contact-us texts. Because they are const, each value is copied into the calling code
 * at build time.
 */
namespace BelviLix
{
    /// <summary>
    /// The texts the device settings screens show.
    /// </summary>
    public static partial class MobileResource
    {
        public const string Common_Error = "Error";
        public const string Common_Success = "Success";
        public const string Common_OK = "OK";
        public const string Common_Yes = "Yes";
        public const string Common_Accept = "Accept";
        public const string Common_Cancel = "Cancel";

        public const string Settings_Device_Bluetooth_Title = "Bluetooth Device";
        /// <summary>
        /// Reports the rule that a Bluetooth device must be added before Bluetooth can be the
        /// default transaction method.
        /// </summary>
        public const string Settings_Device_Bluetooth_ActiveDevice_Required = "Add a Bluetooth device before making Bluetooth the default transaction method.";
        /// <summary>
        /// Each Header/Message pair gives a popup's title and body for one device action:
        /// disconnect, delete, or make default.
        /// </summary>
        public const string Settings_Device_Bluetooth_DisconnectDevice_Header = "Disconnect device";
        public const string Settings_Device_Bluetooth_DisconnectDevice_Message = "Would you like to disconnect this device?";
        public const string Settings_Device_Bluetooth_DeleteDevice_Header = "Delete device";
        public const string Settings_Device_Bluetooth_DeleteDevice_Message = "Would you like to delete this device?";
        public const string Settings_Device_Bluetooth_SetDefaultDevice_Header = "Default device";
        public const string Settings_Device_Bluetooth_SetDefaultDevice_Message = "Would you like to make this device the default one?";
        public const string Settings_Device_Bluetooth_AddDevice_SelectDevice_Header = "Add device";
        /// <summary>
        /// {0} is a composite format placeholder, so callers fill it with string.Format; formatting
        /// with "Reader 1" gives "The device Reader 1 was added."
        /// </summary>
        public const string Settings_Device_Bluetooth_AddDevice_Success_Message = "The device {0} was added.";
        public const string Settings_Device_Bluetooth_AddDevice_Error_Message = "The device could not be added.";
    }
}
