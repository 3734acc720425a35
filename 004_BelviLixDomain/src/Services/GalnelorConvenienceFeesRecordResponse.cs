/*
 * Wraps a convenience fee record call result with its typed fee settings, built either from the
 * response DTO's data or from data the caller supplies.
 */
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorConvenienceFeesRecordResponse : GalnelorRecordBaseResponse<GalnelorConvenienceFeesRecordData>
    {
        /// <summary>
        /// Takes NewRevision when it has a value and Revision otherwise. If neither has a value,
        /// reading Revision.Value throws InvalidOperationException.
        /// </summary>
        public GalnelorConvenienceFeesRecordResponse(GalnelorConvenienceFeesRecordResponseDto responseDto) : base(responseDto.Result,
                responseDto.RefNum, responseDto.Error, responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value,
                GalnelorConvenienceFeesRecordData.FromDto(responseDto.Data))
        {

        }

        /// <summary>
        /// Takes the status fields from a generic record DTO but uses the caller's data object as
        /// given instead of converting one.
        /// </summary>
        public GalnelorConvenienceFeesRecordResponse(GalnelorRecordBaseResponseDto responseDto, GalnelorConvenienceFeesRecordData data) : base(responseDto.Result,
                responseDto.RefNum, responseDto.Error, responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value, data)
        {

        }

        /// <summary>
        /// Starts from the all-off fee settings of GetDefaultData.
        /// </summary>
        public GalnelorConvenienceFeesRecordResponse() : base(GalnelorConvenienceFeesRecordData.GetDefaultData())
        {

        }
    }
}
