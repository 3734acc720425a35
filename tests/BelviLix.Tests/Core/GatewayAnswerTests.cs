/*
 * Feeds one-line gateway answers to the Parse extensions and checks what the parsed data reports
 * through IsApproved, IsError and IsDeclined. The cases cover how an error code becomes the user's
 * message, and how a decline becomes a failed service result that carries the reference number.
 */
using BelviLix.Domain;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Extensions;
using Xunit;

namespace BelviLix.Tests.Core
{
    /// <summary>
    /// The gateway answers in one line ("a=1&amp;b=2"); the parser and the error rules every
    /// transaction result rests on.
    /// </summary>
    public class GatewayAnswerTests
    {
        [Fact]
        public void ApprovedAnswerIsParsedIntoTheTransactionDto()
        {
            var parsed = "xResult=A&xStatus=Approved&xRefNum=1234567&xAuthCode=ABC123&xAvsResult=Address+Match&xAvsResultCode=YYY&xMaskedCardNumber=4xxxxxxxxxxx1111"
                .Parse<CreateTransactionDto>();

            Assert.True(parsed.IsSuccessful);
            Assert.True(parsed.Data.IsApproved());
            Assert.False(parsed.Data.IsError(out _));
            Assert.Equal("1234567", parsed.Data.xRefNum);
            Assert.Equal("ABC123", parsed.Data.xAuthCode);
            // The '+' in the answer is read as a space, so "Address+Match" arrives as "Address
            // Match".
            Assert.Equal("Address Match", parsed.Data.xAvsResult.Value);
            Assert.Equal("4xxxxxxxxxxx1111", parsed.Data.xMaskedCardNumber);
        }

        [Fact]
        public void EmptyAnswerIsAFailure()
        {
            // An empty answer is not an empty success: the result is unsuccessful and holds the
            // exception.
            var parsed = "".Parse<CreateTransactionDto>();

            Assert.False(parsed.IsSuccessful);
            Assert.NotNull(parsed.Exception);
        }

        [Fact]
        public void ErrorCodeIsLookedUpAndTheCustomCodeKeepsTheGatewayText()
        {
            var known = "xResult=E&xErrorCode=01016&xError=whatever".Parse().Data;
            Assert.True(known.IsError(out var knownMessage));
            // A listed code, here 01016, gives the program's own text and ignores xError.
            Assert.Equal("CVV Required", knownMessage);

            var custom = "xResult=E&xErrorCode=99999&xError=Card+number+is+invalid.".Parse().Data;
            Assert.True(custom.IsError(out var customMessage));
            // Code 99999 passes the gateway's xError through; the expected text lacks the trailing
            // period the answer carries.
            Assert.Equal("Card number is invalid", customMessage);

            var unknown = "xResult=E&xErrorCode=55555".Parse().Data;
            Assert.True(unknown.IsError(out var unknownMessage));
            // An unlisted code with no xError falls back to the generic support message.
            Assert.Equal("An error occurred. Please contact customer support", unknownMessage);
        }

        [Fact]
        public void DeclineIsNotAnErrorAndCarriesItsMessage()
        {
            var declined = "xResult=D&xErrorCode=99999&xError=Insufficient+funds&xRefNum=42".Parse<CreateTransactionDto>();

            Assert.False(declined.Data.IsError(out _));
            Assert.True(declined.Data.IsDeclined(out var message));
            Assert.Equal("Insufficient funds", message);

            var result = declined.CreateServiceErrorResultWithRefNum<CreateTransactionDto>(message);
            Assert.False(result.IsSuccess);
            // The decline text and xRefNum 42 are joined as "<message>. Reference number: 42".
            Assert.Equal("Insufficient funds. Reference number: 42", result.ErrorMessage.Message);
        }
    }
}
