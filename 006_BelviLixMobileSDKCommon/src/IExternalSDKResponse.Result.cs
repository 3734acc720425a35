namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>The result codes ExternalSDKResponseProvider.Populate sets.</summary>
    public partial interface IExternalSDKResponse
    {
        bool WasApproved { get; set; }

        /// <summary>0 approved, -1 declined, -2 error, -3 any other result.</summary>
        int ResponseErrorCode { get; set; }

        int TransactionErrorCode { get; set; }

        /// <summary>The error text of an error, else the result.</summary>
        string ResultsText { get; set; }
    }
}
