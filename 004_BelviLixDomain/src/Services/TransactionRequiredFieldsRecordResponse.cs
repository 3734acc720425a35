/*
 * Wraps a loaded required-fields DTO as a record response, converting its data through
 * LoadTransactionRequiredFieldsData.FromDto.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Common;

namespace BelviLix.Domain.Services
{
    public class TransactionRequiredFieldsRecordResponse : GalnelorRecordBaseResponse<LoadTransactionRequiredFieldsData>
    {
        /// <summary>
        /// The revision is NewRevision when set, else Revision, else 0: NewRevision null with
        /// Revision 3 gives 3, and both null give 0.
        /// </summary>
        public TransactionRequiredFieldsRecordResponse(LoadTransactionRequiredFieldsDto responseDto) : base(responseDto.Result,
                responseDto.RefNum, responseDto.Error, responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision ?? 0,
                LoadTransactionRequiredFieldsData.FromDto(responseDto.Data))
        {
        }

        public TransactionRequiredFieldsRecordResponse() : base(new LoadTransactionRequiredFieldsData(false))
        {
        }
    }
}
