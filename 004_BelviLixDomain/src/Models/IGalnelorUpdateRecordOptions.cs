/*
 * Extends a settings record with a revision and a list of attributes to remove, converting to an
 * update DTO whose shape depends on isRemove.
 */
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Models
{
    public interface IGalnelorUpdateRecordOptions : IGalnelorRecordBaseOption
    {
        int Revision { get; set; }

        string[] GetAttributesToRemove();

        GalnelorBaseUpdateRecordOptionsDto ConvertToGalnelorBaseUpdateRecordOptionsDto(bool isRemove);

        GalnelorRecordBaseOptions GetRecordBaseOptions();
    }
}
