/*
 * Maps a transaction history reply: status, counts and the list of records. The overridden RefNum,
 * Result and Error are bound by JsonProperty to the x-prefixed JSON names.
 */
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using Newtonsoft.Json;
using System.Collections.Generic;


namespace BelviLix.Mobile.Data
{
    public class TransactionHistoryResponse : BaseResponse
    {
        public string xStatus { get; set; }
        /// <summary>
        /// The counts are doubles here, unlike the int counts in BatchResponseDto.
        /// </summary>
        public double xReportingMaxTransactions { get; set; }
        public double xRecordsReturned { get; set; }
        #region COVARIANCE
        
        [JsonProperty("xRefNum")]
        override public string RefNum { get; set; }

        [JsonProperty("xResult")]
        override public string Result { get; set; }

        [JsonProperty("xError")]
        override public string Error { get; set; }
        #endregion COVARIANCE

        public List<SingleTransactionHistory> xReportData { get; set; }
    }
}
