// The vendor app's part of the SDK's start, and no more: it starts the SDK with its own
// identity and callback objects, sets its key, sends a direct sale and prints what came back.
// The gateway is the server stand-in, reached through BELVILIX_SERVER.
using System;
using BelviLix.Common;
using BelviLix.Mobile.iOS.SDK;
using BelviLix.Mobile.iOS.SDK.ExternalSDK;
using IxnoVo;
using UIKit;

namespace SdkExample
{
    /// <summary>
    /// Writes each transaction result and error the SDK reports to the console; Configurator.Init
    /// receives it through a factory, not as an instance.
    /// </summary>
    class VendorTransactionCallback : ISDKTransactionCallback
    {
        public void OnTransaction(ITransaction t) =>
            Console.WriteLine($"callback: transaction {t.Result} ref {t.ReferenceNumber} {t.Error}");

        public void OnTransactionError(string message, Exception ex) =>
            Console.WriteLine($"callback: error {message}");
    }

    /// <summary>
    /// Writes each card reader event the SDK reports to the console, so a run shows every reader
    /// state change it went through.
    /// </summary>
    class VendorCardReaderCallback : ISDKCardReaderCallback
    {
        public void OnCardReaderConnected() => Console.WriteLine("card reader: connected");
        public void OnCardReaderConnecting() => Console.WriteLine("card reader: connecting");
        public void OnCardReaderDisconnected() => Console.WriteLine("card reader: disconnected");
        public void OnCardReaderTransactionStarted() => Console.WriteLine("card reader: transaction started");
        public void OnCardReaderTransactionCancelled() => Console.WriteLine("card reader: transaction cancelled");
        public void OnCardReaderConnectingTimeout() => Console.WriteLine("card reader: connecting timeout");
        public void OnCardReadError(ISDKCardReadError _event) => Console.WriteLine($"card reader: {_event}");
    }

    class VendorImageProvider : IOSSDKImageProvider
    {
        /// <summary>
        /// Supplies no images: every file name gives null.
        /// </summary>
        public UIImage ProvideImage(string filename) => null;
    }

    static class Program
    {
        static int Main(string[] args)
        {
            // The first argument, when given, is the key passed to SetPrincipal; without one, a
            // fixed default key is used.
            var key = args.Length > 0 ? args[0] : "seedkey_1";

            // Init runs first, then the key is set, then the request is built; the three factories
            // give the SDK the vendor's image provider and both callbacks.
            Configurator.Init("SdkExample", "1.0.0", "5.0.0",
                              () => new VendorImageProvider(),
                              () => new VendorTransactionCallback(),
                              () => new VendorCardReaderCallback());
            SDKConfiguration.Instance.SetPrincipal(key);

            // An in-scope request for the cc:sale command, with a keyed card number, an expiry
            // date, a charge of 12.34 and an invoice.
            var sale = PaymentTransactionRequest.CreateInScopeRequest("cc:sale", new TransactionParameters
            {
                CardNumber = "4111111111111111",
                ExpDate = "1230",
                ChargeAmount = 12.34,
                Invoice = "SDK-1"
            });
            // A request its validators refuse is never sent: its ValidationErrors are joined into
            // one line and the process exits with 1.
            if (!sale.IsValid)
            {
                Console.WriteLine("refused: " + string.Join(", ", sale.ValidationErrors));
                return 1;
            }

            // The call returns the gateway's response itself rather than a task; the exit code is
            // 0 only when IsSuccess is true.
            var response = sale.ProcessInScope();
            Console.WriteLine($"direct sale: success {response.IsSuccess}, xResult {response.xResult}, xRefNum {response.xRefNum}, " +
                              $"xAuthAmount {response.xAuthAmount}, xMaskedCardNumber {response.xMaskedCardNumber}, error {response.ErrorMessage}");
            return response.IsSuccess ? 0 : 1;
        }
    }
}
