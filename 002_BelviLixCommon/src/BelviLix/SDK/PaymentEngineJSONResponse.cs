namespace BelviLix.SDK
{
    /// <summary>What every SDK response tells: success, or the error's message.</summary>
    public interface IExternalSDKBaseResponse
    {
        bool IsSuccess { get; }
        string ErrorMessage { get; }
    }

    /// <summary>A payment-engine terminal's answer in the gateway's fields, its full answer as JSON (xJson).</summary>
    public interface IExternalSDKPaymentEngineJSONResponse : IExternalSDKBaseResponse
    {
        string xResult { get; }
        string xStatus { get; }
        string xRefNum { get; }
        string xAuthCode { get; }
        string xJson { get; }
        string xError { get; }
        string xErrorCode { get; }
    }

    /// <summary>The vendor's callback of a terminal's (EMV) transaction answer as JSON.</summary>
    public interface ISDKPaymentEngineJSONCallback
    {
        void OnEmvTransactionDone(IExternalSDKPaymentEngineJSONResponse response);
    }

    /// <summary>The SDK's last software error (its message; null when there was none).</summary>
    public static class xSoftwareError
    {
        public static string xMessage { get; set; }
    }
}
