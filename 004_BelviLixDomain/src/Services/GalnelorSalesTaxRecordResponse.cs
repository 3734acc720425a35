/*
 * Wraps a sales tax record call result with its typed settings, built from the DTO's data, from
 * caller data, or from defaults.
 */
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorSalesTaxRecordResponse : GalnelorRecordBaseResponse<GalnelorSalesTaxRecordData>
    {
        /// <summary>
        /// The revision is NewRevision when present, else Revision.Value, which throws if that has
        /// no value either.
        /// </summary>
        public GalnelorSalesTaxRecordResponse(GalnelorSalesTaxRecordResponseDto responseDto) : base(responseDto.Result,
                responseDto.RefNum, responseDto.Error, responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value,
                GalnelorSalesTaxRecordData.FromDto(responseDto.Data))
        {

        }

        /// <summary>
        /// Uses the supplied data as is and reads only status and revision from the generic DTO.
        /// </summary>
        public GalnelorSalesTaxRecordResponse(GalnelorRecordBaseResponseDto responseDto, GalnelorSalesTaxRecordData data) : base(responseDto.Result,
                responseDto.RefNum, responseDto.Error, responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value, data)
        {

        }

        public GalnelorSalesTaxRecordResponse() : base(GalnelorSalesTaxRecordData.GetDefaultData())
        {

        }
    }
}
