/*
 * Read and update options for recurring report default values. Both classes report
 * SettingType.RecurringReportDefaultValues and pass the primary key prefix unchanged to their base
 * classes.
 */
using BelviLix.Domain.Services;

namespace BelviLix.Domain.Models
{
    public class GalnelorRecurringReportDefaultValuesRecordOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.RecurringReportDefaultValues;

        public GalnelorRecurringReportDefaultValuesRecordOptions(string primaryKeyPrefix) : base(primaryKeyPrefix)
        {
        }
    }

    /// <summary>
    /// The generic argument ties updates to GalnelorRecurringReportDefaultValuesRecordData, so only
    /// that record type can be written through these options.
    /// </summary>
    public class GalnelorRecurringReportDefaultValuesUpdateRecordOptions : GalnelorUpdateRecordOptions<GalnelorRecurringReportDefaultValuesRecordData>
    {
        public override SettingType SettingType => SettingType.RecurringReportDefaultValues;

        public GalnelorRecurringReportDefaultValuesUpdateRecordOptions(string primaryKeyPrefix) : base(primaryKeyPrefix)
        {
        }
    }
}
