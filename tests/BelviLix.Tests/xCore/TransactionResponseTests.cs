/*
 * Checks how Response fills its fields from a gateway answer, whether that answer arrives as raw
 * bytes, as a dictionary parsed by ToymwDictionary, or as an exception. The tests cover
 * case-insensitive keys, defaults for missing keys, an error code of "1" read as null, the status
 * rules built on ymwTextEnums values, xJson holding every decoded pair, parsing under a
 * comma-decimal culture, and the failure texts built from an exception's message.
 */
using System;
using System.Text;
using xCore;
using xCore.xGateway.Transaction;
using Xunit;

namespace BelviLix.Tests.xCoreTests
{
    /// <summary>
    /// Transaction.Response is what 002 (ExternalSDKPaymentEngineJSONResponse) reads for the SDK's
    /// payment-engine answer: xResult, xStatus, xRefNum, xAuthCode, xJson, xError, xErrorCode.
    /// </summary>
    public class TransactionResponseTests
    {
        /// <summary>
        /// Encodes as UTF-8, the same form in which the gateway's answer arrives as bytes.
        /// </summary>
        private static Response Parse(string answer) => new Response(Encoding.UTF8.GetBytes(answer));

        [Fact]
        public void GatewayAnswerIsReadIntoTheFieldsTheSdkReports()
        {
            // The '+' in xName must decode to a space, which the xJson check below confirms.
            var response = Parse("xResult=A&xStatus=Approved&xError=&xErrorCode=00000&xRefNum=3051466872&xAuthCode=123456&xAuthAmount=10.50&xMaskedCardNumber=4xxxxxxxxxxx1111&xName=Jane+Doe");

            Assert.Equal("A", response.xResult);
            Assert.Equal("Approved", response.xStatus);
            Assert.Equal("3051466872", response.xRefNum);
            Assert.Equal("123456", response.xAuthCode);
            // An empty xError= gives "", unlike a missing xError key, which gives null.
            Assert.Equal("", response.xError);
            Assert.Equal("00000", response.xErrorCode);
            Assert.Contains("\"xName\":\"Jane Doe\"", response.xJson);
            // xJson keeps the amount as the quoted text "10.50", not as a number.
            Assert.Contains("\"xAuthAmount\":\"10.50\"", response.xJson);
        }

        [Fact]
        public void GatewayAnswerRules()
        {
            // keys match in any letter case; a missing xStatus becomes xtException, and no xError key leaves xError null
            var noStatus = Parse("XRESULT=E&xrefnum=42&xErrorCode=1");
            Assert.Equal("E", noStatus.xResult);
            Assert.Equal("42", noStatus.xRefNum);
            Assert.Equal(ymwTextEnums.xtException, noStatus.xStatus);
            Assert.Null(noStatus.xError);
            // an error code of "1" means no error code
            Assert.Null(noStatus.xErrorCode);

            // a ToytString status is an exception, except when xResult is ToytCommunicationList
            Assert.Equal(ymwTextEnums.xtException, Parse("xResult=D&xStatus=" + ymwTextEnums.ToytString).xStatus);
            // The result is escaped so that it survives URL decoding unchanged.
            Assert.Equal(ymwTextEnums.ToytString, Parse("xResult=" + Uri.EscapeDataString(ymwTextEnums.ToytCommunicationList) + "&xStatus=" + ymwTextEnums.ToytString).xStatus);

            // a non-boolean flag fails the whole answer
            Assert.Throws<FormatException>(() => Parse("xResult=A&xIsDuplicate=maybe"));
        }

        [Fact]
        public void OnACommaDecimalDeviceAnAnswerWithATipIsRead()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // Switches to fr-FR, whose decimal separator is a comma; the finally block restores
            // the previous culture so other tests are not affected.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            try
            {
                // Reading xTip 1.50 and xCashbackAmount 20.00 must not throw under the comma
                // culture.
                var response = Parse("xResult=A&xStatus=Approved&xRefNum=3051466872&xTip=1.50&xCashbackAmount=20.00");
                Assert.Equal("A", response.xResult);
                Assert.Equal("3051466872", response.xRefNum);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ParsedDictionaryPathKeepsStatusAndClearsErrorCodeOne()
        {
            // The dictionary keeps keys as written (xresult, xERRORCODE), so Response must match
            // them in any letter case.
            var dictionary = Encoding.UTF8.GetBytes("xresult=D&xStatus=Declined&xERRORCODE=1&xError=Card+declined").ToymwDictionary();
            var response = new Response(dictionary);

            Assert.Equal("D", response.xResult);
            Assert.Equal("Declined", response.xStatus);
            Assert.Equal("Card declined", response.xError);
            Assert.Null(response.xErrorCode);
        }

        [Fact]
        public void ExceptionResponseNamesTheFailure()
        {
            // A message naming SocketException becomes a communication error whose xError starts
            // with ToytPinPad.
            var socket = new Response(new Exception("System.Net.Sockets.SocketException: refused"));
            Assert.Equal(ymwTextEnums.ToytCommunicationError, socket.xResult);
            Assert.Equal(ymwTextEnums.ToytError, socket.xStatus);
            Assert.StartsWith(ymwTextEnums.ToytPinPad + " ", socket.xError);

            Assert.StartsWith(ymwTextEnums.ToytFatal + " ", new Response(new Exception("NullReferenceException")).xError);
            // Any other message gives ToytCommunicationError, then ":<<ex>>", then the message,
            // and leaves xJson null.
            Assert.Equal(ymwTextEnums.ToytCommunicationError + ":<<ex>>Timeout", new Response(new Exception("Timeout")).xError);
            Assert.Null(new Response(new Exception("Timeout")).xJson);
        }
    }
}
