/*
 * A device-configuration response whose Data carries the device list as a single Devices string
 * rather than a structured collection.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorDeviceConfigurationRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorDeviceConfigurationRecordDataDto Data { get; set; }
    }

    public class GalnelorDeviceConfigurationRecordDataDto
    {
        public string Devices { get; set; }
    }
}
