/*
 * Read and update options for device configuration records. Both classes report
 * SettingType.DeviceConfiguration and pass the key prefix unchanged to their base classes.
 */
using BelviLix.Domain.Services;

namespace BelviLix.Domain.Models
{
    public class GalnelorDeviceConfigurationRecordOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.DeviceConfiguration;

        public GalnelorDeviceConfigurationRecordOptions(string primaryKeyPrefix) : base(primaryKeyPrefix)
        {
        }
    }

    /// <summary>
    /// The generic argument ties updates to GalnelorDeviceConfigurationRecordData.
    /// </summary>
    public class GalnelorDeviceConfigurationUpdateRecordOptions : GalnelorUpdateRecordOptions<GalnelorDeviceConfigurationRecordData>
    {
        public override SettingType SettingType => SettingType.DeviceConfiguration;

        public GalnelorDeviceConfigurationUpdateRecordOptions(string primaryKeyPrefix) : base(primaryKeyPrefix)
        {
        }
    }
}
