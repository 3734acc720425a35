// The members of Transaction.Response that its own file and 002 call and no file defines.
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace xCore.xGateway.Transaction
{
    public partial class Response
    {
        /// <summary>The full parsed answer (AdditionalParameters) as a JSON object; null when the response holds none.</summary>
        [xNonSerialized]
        public string xJson
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _AdditionalParameters == null ? null : JsonConvert.SerializeObject(_AdditionalParameters);
        }

        /// <summary>The device's own TYPE and ERROR keys of the answer (exact case), "" when absent.</summary>
        [xNonSerialized]
        public string xTYPE
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _AdditionalParameters != null && _AdditionalParameters.TryGetValue("xTYPE", out var value) ? value : "";
        }

        [xNonSerialized]
        public string xERROR
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _AdditionalParameters != null && _AdditionalParameters.TryGetValue("xERROR", out var value) ? value : "";
        }
    }
}

namespace xCore.xGateway.Transaction
{
    /// <summary>The transaction's values under the names the desktop receipt (011) reads.</summary>
    public partial class Response
    {
        public enum TransactionStatus
        {
            Approved,
            PartialApproved,
            Declined,
            Timeout,
            Cancelled,
            Error
        }

        /// <summary>The gateway's result: A approved, D declined, anything else an error.</summary>
        public TransactionStatus Status => _xResult == "A" ? TransactionStatus.Approved : _xResult == "D" ? TransactionStatus.Declined : TransactionStatus.Error;

        public string TransactionId => _xRefNum;
        public string OriginalTransactionId => _xRefNumCurrent;
        public string AuthAmount => _xAuthAmount;
        public string CustomerName => _xName;
        public string ReferenceNumber => _xExternalRequestId;
        public string ApprovalCode => _xAuthCode;
        public string InvoiceNumber => _xInvoice;
        public string MerAcct_Number => _xMID;
        public string ClientData => _xInternalID;
        public string AuthMessage => _xStatus;
        public string ErrorMessage => _xError;
        /// <summary>The status text, or the error when there is one.</summary>
        public string MessageToPrint => string.IsNullOrEmpty(_xError) ? _xStatus : _xError;
        public string RegulatoryResponseCode => _xResponseCode;
        public string RemainingBalance => _xRemainingBalance;
        public string TransactionType => _xCardType;
    }
}
