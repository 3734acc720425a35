/*
 * Carries a transaction history report response on top of BaseResponse: status and count values
 * plus a list of SingleTransactionHistory records. RefNum, Result and Error override base members
 * and are mapped by System.Text.Json to x-prefixed JSON names. The other members already carry
 * x-prefixed names. All properties have only setters.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

using BelviLix.Framework.Common;

namespace BelviLix.Common
{
    public class TransactionHistoryResponse : BaseResponse
    {
        private string _status;
        private double _maxTransactions;
        private double _recordReturned;
        private string _refNum;
        private string _result;
        private string _error;

        private List<SingleTransactionHistory> _reportData;

        public string xStatus { set => _status = value; }
        /// <summary>
        /// The counts are doubles, so a count of 500 is stored as 500.0 and a fractional value is
        /// not rejected.
        /// </summary>
        public double xReportingMaxTransactions { set => _maxTransactions = value; }
        public double xRecordsReturned { set => _recordReturned = value; }

        [JsonPropertyName("xRefNum")]
        public override string RefNum { set => _refNum = value; }

        [JsonPropertyName("xResult")]
        public override string Result { set => _result = value; }

        [JsonPropertyName("xError")]
        public override string Error { set => _error = value; }

        /// <summary>
        /// The list is stored by reference, so later changes to the caller's list show through
        /// here, and null stays null.
        /// </summary>
        public List<SingleTransactionHistory> xReportData { set => _reportData = value; }

    }
}
