using System;
using BelviLix.Mobile.SDK.Common;
using IxnoVo;
using Xamarin.Forms.Platform.iOS;

/// <summary>The other half of PaymentTransactionRequestUI: made by its BelvilixSDKUI, which shows its page.</summary>
public partial class PaymentTransactionRequestUI
{
    internal PaymentTransactionRequestUI(BelvilixSDKUI handler, ISDKVisualRequest visualRequest) : base(visualRequest)
    {
        this.handler = handler;
    }

    /// <summary>
    /// Shows the request's page through its BelvilixSDKUI; an invalid request is logged with its errors and shows nothing
    /// (as PaymentTransactionRequest.ProcessOutOfScope).
    /// </summary>
    private void SendOutOfScopeTransactionRequst()
    {
        if (!IsValid)
        {
            Logger.Instance.LogMessage("Unable to execute method. Object state is invalid. Errors: " + String.Join(",", ValidationErrors));
            return;
        }

        try
        {
            Handler.Show(visualRequest.ProcessOutOfScope()?.CreateViewController());
        }
        catch (Exception ex)
        {
            Logger.Instance.LogMessage("ProcessOutOfScope failure.");
            Logger.Instance.LogMessage($"Error - {SDKErrors.GenerateSdkException(ex)}");
        }
    }
}
