/*
 * Record options for transaction required fields: the SettingType is fixed to
 * TransactionRequiredFields, and the key prefix goes unchanged to GalnelorRecordBaseOptions.
 */
using BelviLix.Domain.Services;

namespace BelviLix.Domain.Models
{
    public class GalnelorTransactionRequiredFieldsOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.TransactionRequiredFields;

        public GalnelorTransactionRequiredFieldsOptions(string primaryKeyPrefix) : base(primaryKeyPrefix)
        {
        }
    }
}
