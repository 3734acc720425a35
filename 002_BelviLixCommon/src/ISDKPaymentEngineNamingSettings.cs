namespace BelviLix.Common
{
    /// <summary>
    /// Where the payment-engine terminal is reached and how long to wait for it.
    /// </summary>
    public interface ISDKPaymentEngineNamingSettings
    {
        string Device_IP_Port { set; }
        string Device_IP_Address { set; }
        string Device_Name { set; }
        int Device_Timeout { set; }

        /// <summary>
        /// What a request to the terminal carries besides the device (BasePaymentEngine reads them);
        /// settings that give none of them leave the request's defaults.
        /// </summary>
        bool xPrintReceipt => false;
        bool UseCardholderPresent => false;
        double AmountToRefund => 0;
        double SurchargeAmount => 0;
        double TaxAmount => 0;
        string FiscalTransactionId => null;
        string ResponseBehavior => null;
        string portOTIC => null;
        bool cancelling => false;
        string Device => null;
        string IpAddress => null;
        string JwtOptions => null;
        string AuthenticationMode => null;
        string UserKeyMode => null;
        string xAPIKey => null;
        string Token => null;
        string iFieldKeyRaw => null;
        string iFields => null;
        xCore.xEMV xEMV => null;
    }
}
