/*
 * Holds a device configuration record's devices as a single string.
 */
using BelviLix.Common;

namespace BelviLix.Common;

public class GalnelorDeviceConfigurationRecordDataDto
{
    public string Devices { get; set; }
}
