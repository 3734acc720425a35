/*
 * Builds a record key from an optional prefix and the localized setting type, then wraps it in a
 * GalnelorBaseRecordOptionsDto; the base SettingType getter throws, so a derived class must
 * override it before either method runs.
 */
using BelviLix.Mobile.Common;
using BelviLix.Mobile.Data.Dto;
using System;

namespace BelviLix.Domain.Models
{
    public class GalnelorRecordBaseOptions : IGalnelorRecordBaseOption
    {
        public string PrimaryKeyPrefix { get; }
        public virtual SettingType SettingType => throw new NotImplementedException("must need set Setting type");    

        public GalnelorRecordBaseOptions(string primaryKeyPrefix)
        {
            PrimaryKeyPrefix = primaryKeyPrefix;
        }

        public GalnelorBaseRecordOptionsDto ConvertToGalnelorBaseRecordOptionsDto()
        {
            return new GalnelorBaseRecordOptionsDto(GetPrimaryKey());
        }

        public string GetPrimaryKey()
        {
            var primaryKey = "";

            // A null or blank prefix is skipped; prefix "A" yields "A_" followed by the localized
            // type.
            if (!string.IsNullOrWhiteSpace(PrimaryKeyPrefix))
            {
                primaryKey += $"{PrimaryKeyPrefix}_";
            }

            primaryKey += SettingTypeLocalization.GetLocalization(SettingType);

            return primaryKey;
        }
    }
}
