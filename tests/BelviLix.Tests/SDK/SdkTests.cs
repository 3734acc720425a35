using System;
using System.Linq;
using BelviLix.Common;
using BelviLix.Mobile.iOS.SDK;
using BelviLix.Mobile.iOS.SDK.ExternalSDK;
using BelviLix.Mobile.SDK.Common;
using IxnoVo;
using UIKit;
using Xunit;

namespace BelviLix.Tests.SDK
{
    [CollectionDefinition("SDK", DisableParallelization = true)]
    public class SdkCollection { }

    /// <summary>
    /// The SDK's jobs as a vendor app runs them: Configurator.Init with its own callbacks, its key,
    /// then requests through the 007 facade, against the server stand-in (seed key seedkey_1).
    /// </summary>
    [Collection("SDK")]
    public class SdkTests
    {
        static readonly Lazy<string> Server = new Lazy<string>(() =>
        {
            var app = BelviLix.Server.Program.Start("http://127.0.0.1:0");
            var url = app.Urls.First().TrimEnd('/') + "/";
            Environment.SetEnvironmentVariable("BELVILIX_SERVER", url);
            return url;
        });

        internal class VendorCallback : ISDKTransactionCallback
        {
            public ITransaction Transaction;
            public string Error;
            public void OnTransaction(ITransaction t) => Transaction = t;
            public void OnTransactionError(string message, Exception ex) => Error = message;
        }

        class VendorCardReaderCallback : ISDKCardReaderCallback
        {
            public void OnCardReaderConnected() { }
            public void OnCardReaderConnecting() { }
            public void OnCardReaderDisconnected() { }
            public void OnCardReaderTransactionStarted() { }
            public void OnCardReaderTransactionCancelled() { }
            public void OnCardReaderConnectingTimeout() { }
            public void OnCardReadError(ISDKCardReadError _event) { }
        }

        class VendorImageProvider : IOSSDKImageProvider
        {
            public UIImage ProvideImage(string filename) => null;
        }

        internal readonly VendorCallback Callback = new VendorCallback();

        public SdkTests()
        {
            _ = Server.Value;
            Configurator.Init("SdkTests", "1.0.0", "5.0.0", () => new VendorImageProvider(), () => Callback, () => new VendorCardReaderCallback());
            SDKConfiguration.Instance.SetPrincipal("seedkey_1");
        }

        static TransactionParameters Card(double amount, string number = "4111111111111111", string exp = "1230") =>
            new TransactionParameters { CardNumber = number, ExpDate = exp, ChargeAmount = amount };

        [Fact]
        public void DirectSaleAndRefund_AreApprovedByTheGateway()
        {
            var sale = PaymentTransactionRequest.CreateInScopeRequest("cc:sale", Card(12.34));
            Assert.True(sale.IsValid, string.Join(",", sale.ValidationErrors));
            var saleResponse = sale.ProcessInScope();

            var refund = PaymentTransactionRequest.CreateInScopeRequest("cc:credit", Card(2.5));
            var refundResponse = refund.ProcessInScope();

            Assert.True(saleResponse.IsSuccess, saleResponse.ErrorMessage);
            Assert.Equal("A", saleResponse.xResult);
            Assert.False(string.IsNullOrEmpty(saleResponse.xRefNum));
            Assert.EndsWith("1111", saleResponse.xMaskedCardNumber);
            Assert.True(refundResponse.IsSuccess, refundResponse.ErrorMessage);
            Assert.Equal("A", refundResponse.xResult);
            Assert.NotEqual(saleResponse.xRefNum, refundResponse.xRefNum);
        }

        [Fact]
        public void RequestWithoutKey_IsRefusedWithItsValidationError()
        {
            SDKConfiguration.Instance.SetPrincipal(" ");

            var request = PaymentTransactionRequest.CreateInScopeRequest("cc:sale", Card(1));
            var response = request.ProcessInScope();

            Assert.False(request.IsValid);
            Assert.Equal(new[] { "xKey field is invalid (null, empty or pure whitespace)" }, request.ValidationErrors);
            Assert.False(response.IsSuccess);
            Assert.Equal("Unable to execute method. Object state is invalid. Errors: xKey field is invalid (null, empty or pure whitespace)", response.ErrorMessage);
            Assert.Null(response.xRefNum);
        }

        [Fact]
        public void DirectRequestRules_UnsupportedCommandAndMissingCardFieldsAreRefused()
        {
            var voidRequest = PaymentTransactionRequest.CreateInScopeRequest("cc:void", new TransactionParameters { ReferenceNumber = "1" });
            var keyed = PaymentTransactionRequest.CreateInScopeRequest("cc:sale", new TransactionParameters { CardNumber = "4111111111111111", ChargeAmount = 0 });

            Assert.False(voidRequest.IsValid);
            Assert.Contains("xCommand provided value is not supported by the SDK.Supported commands are cc:sale, cc:credit, cc:authonly, cc:capture", voidRequest.ValidationErrors);
            Assert.False(keyed.IsValid);
            Assert.Equal(new[] { "Expiration date is invalid. It must be in MMYY format.", "Provided amount is negative or equal to zero" }, keyed.ValidationErrors);
        }

        [Fact]
        public void DirectCapture_TakesTheReferenceNumberOfAnAuthorization()
        {
            var auth = PaymentTransactionRequest.CreateInScopeRequest("cc:authonly", Card(20)).ProcessInScope();
            var capture = PaymentTransactionRequest.CreateInScopeRequest("cc:capture", new TransactionParameters { ReferenceNumber = auth.xRefNum, ChargeAmount = 20 });
            var captured = capture.ProcessInScope();

            Assert.True(auth.IsSuccess, auth.ErrorMessage);
            Assert.True(capture.IsValid, string.Join(",", capture.ValidationErrors));
            Assert.True(captured.IsSuccess, captured.ErrorMessage);
            Assert.Equal("A", captured.xResult);
        }

        [Fact]
        public void DirectSale_DeclinedCardGivesAnUnsuccessfulResponse()
        {
            var response = PaymentTransactionRequest.CreateInScopeRequest("cc:sale", Card(5, number: "4111111111111112")).ProcessInScope();

            Assert.False(response.IsSuccess);
            Assert.Equal("D", response.xResult);
            Assert.False(string.IsNullOrEmpty(response.xError));
        }
    }
}
