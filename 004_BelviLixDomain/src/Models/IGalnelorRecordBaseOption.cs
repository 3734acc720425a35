/*
 * Identifies a settings record by kind and key prefix, and converts it to its request DTO.
 */
using BelviLix.Mobile.Data.Dto;

namespace BelviLix.Domain.Models
{
    public interface IGalnelorRecordBaseOption
    {
        string PrimaryKeyPrefix { get; }

        SettingType SettingType { get; }

        string GetPrimaryKey();

        GalnelorBaseRecordOptionsDto ConvertToGalnelorBaseRecordOptionsDto();
    }
}
