/*
 * Read and update options for tip records. Both classes report SettingType.Tip and pass the key
 * prefix unchanged to their bases.
 */
using BelviLix.Domain.Services;

namespace BelviLix.Domain.Models
{
    public class GalnelorTipRecordOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.Tip;

        public GalnelorTipRecordOptions(string primaryKeyPrefix) : base(primaryKeyPrefix)
        {
        }
    }

    /// <summary>
    /// Update options typed to GalnelorTipRecordData.
    /// </summary>
    public class GalnelorTipUpdateRecordOptions : GalnelorUpdateRecordOptions<GalnelorTipRecordData>
    {
        public override SettingType SettingType => SettingType.Tip;

        public GalnelorTipUpdateRecordOptions(string primaryKeyPrefix) : base(primaryKeyPrefix)
        {
        }
    }
}
