// Stand-in for the PaymentEngine library, which drives a network payment terminal (a device that
// can't be had here): a request goes to the terminal through Exchange, which reports device and
// transaction status and hands back the terminal's response. No terminal answers by itself: until
// one is attached (Exchange.Terminal), a request ends with an error response.
using System;
using System.Drawing;
using xCore.xGateway;

namespace PaymentEngine
{
    public static class xTransaction
    {
        public class Request
        {
            public Request()
            {
            }

            public Request(EnumCommandType commandType)
            {
                CommandType = commandType;
            }

            public EnumCommandType CommandType { get; set; }
            public bool EnableTipPrompt { get; set; }
            public double xAmount { get; set; }
            public double xTax { get; set; }
            public double xTip { get; set; }
            public string xDevice { get; set; }
            public string xIpAddress { get; set; }
            public string SoftwareName { get; set; }
            public string SoftwareVersion { get; set; }
            public EnumCommandType ConnectionType { get; set; }
            public EnumCommandCardholderPresent Cardholder_Present { get; set; }
            public double AmountToRefund { get; set; }
            public double SurchargeAmount { get; set; }
            public double TaxAmount { get; set; }
            public string FiscalTransactionId { get; set; }
            public object ExistingAuthenticationMetadata { get; set; }
            public string ResponseBehavior { get; set; }
            public string PortOTIC { get; set; }
            public bool Cancelling { get; set; }
            public string JwtOptions { get; set; }
            public string AuthenticationMode { get; set; }
            public string UserKeyMode { get; set; }
            public string xAPIKey { get; set; }
            public string Token { get; set; }
            public string iFieldKeyRaw { get; set; }
            public string iFields { get; set; }
            public xCore.xEMV xEMV { get; set; }
        }

        /// <summary>The terminal's answer: the gateway's transaction response fields.</summary>
        public class Response : xCore.xGateway.Transaction.Response
        {
        }
    }

    /// <summary>A terminal's answer as the library reports it in JSON.</summary>
    public class PaymentEngineResponse
    {
        public ApprovalStatus Status { get; set; }
    }

    public enum ApprovalStatus
    {
        Approved,
        Declined,
        Denied,
        Duplicate
    }

    public enum EnumCommandCardholderPresent
    {
        False,
        True
    }

    public static class modPaymentEngine
    {
        public class PaymentEngineSettings
        {
            public string Device_IP_Port { get; set; }
            public string Device_IP_Address { get; set; }
            public string Device_Name { get; set; }
            public int Device_Timeout { get; set; }
        }
    }

    public class Listener
    {
        public Action<object, object> AIDLDisconnect { get; set; }
    }

    public static class Exchange
    {
        /// <summary>The request the next DoRequest sends to the terminal.</summary>
        public static xTransaction.Request Transaction { get; set; }

        /// <summary>The attached terminal: takes a request and gives its response.</summary>
        public static Func<xTransaction.Request, xTransaction.Response> Terminal { get; set; }

        public static Action<string> AdditionalPlatformLogger { get; set; }

        /// <summary>
        /// Android's service connection to a terminal app (AIDL), its activity and progress dialog:
        /// none on this platform.
        /// </summary>
        public static Listener MyListener { get; set; }
        public static object MyActivity { get; set; }
        public static object ProgressDialog { get; set; }

        public static event Action<string, Color> DeviceStatus;
        public static event Action<string, Color> TransactionStatus;
        public static event Action<xTransaction.Response> TransactionResponse;

        public static bool CommandCanRunOnDevice(EnumCommandType commandType)
        {
            return commandType != EnumCommandType.None;
        }

        public static void DoRequest()
        {
            var request = Transaction;
            if (Terminal == null)
            {
                DeviceStatus?.Invoke("No terminal connected", Color.Red);
                TransactionResponse?.Invoke(new xTransaction.Response { xResult = "E", xStatus = "Error", xError = "No terminal connected" });
                return;
            }
            DeviceStatus?.Invoke("Connected", Color.Green);
            TransactionStatus?.Invoke("Processing", Color.Black);
            var response = Terminal(request);
            TransactionStatus?.Invoke(response?.xStatus, Color.Black);
            TransactionResponse?.Invoke(response);
        }
    }
}
