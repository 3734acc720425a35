/*
 * Wraps a loaded custom-labels DTO as a record response, converting its data through
 * LoadTransactionCustomLabelsData.FromDto.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Common;

namespace BelviLix.Domain.Services
{
    public class TransactionCustomLabelsRecordResponse : GalnelorRecordBaseResponse<LoadTransactionCustomLabelsData>
    {
        /// <summary>
        /// The revision is NewRevision when set, else Revision, else 0: NewRevision 7 with Revision
        /// 5 gives 7, and both null give 0.
        /// </summary>
        public TransactionCustomLabelsRecordResponse(LoadTransactionCustomLabelsDto responseDto) : base(responseDto.Result,
                responseDto.RefNum, responseDto.Error, responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision ?? 0,
                LoadTransactionCustomLabelsData.FromDto(responseDto.Data))
        {
        }

        public TransactionCustomLabelsRecordResponse() : base(LoadTransactionCustomLabelsData.FromDto(null))
        {
        }
    }
}
