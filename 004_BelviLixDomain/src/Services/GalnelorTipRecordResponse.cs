/*
 * Builds a tip settings record response from a transfer object, or an empty one.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Common;

namespace BelviLix.Domain.Services
{
    public class GalnelorTipRecordResponse : GalnelorRecordBaseResponse<GalnelorTipRecordData>
    {
        /// <summary>
        /// The revision falls back from NewRevision to Revision to 0, so a missing pair still
        /// yields a number.
        /// </summary>
        public GalnelorTipRecordResponse(GalnelorTipRecordResponseDto responseDto) : base(responseDto.Result,
                responseDto.RefNum, responseDto.Error, responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision ?? 0,
                GalnelorTipRecordData.FromDto(responseDto.Data))
        {
        }

        public GalnelorTipRecordResponse() : base(new GalnelorTipRecordData())
        {
        }
    }
}
