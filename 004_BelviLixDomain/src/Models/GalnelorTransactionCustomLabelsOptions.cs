/*
 * Record options for transaction custom labels: the SettingType is fixed to
 * TransactionCustomLabels, and the key prefix goes unchanged to GalnelorRecordBaseOptions.
 */
using BelviLix.Domain.Services;

namespace BelviLix.Domain.Models
{
    public class GalnelorTransactionCustomLabelsOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.TransactionCustomLabels;

        public GalnelorTransactionCustomLabelsOptions(string primaryKeyPrefix) : base(primaryKeyPrefix)
        {
        }
    }
}
