/*
 * Immutable success-or-failure outcome of an account operation. It is built only through Failure
 * with a message or Success, whose message is an empty string rather than null.
 */
namespace BelviLix.Mobile.Data.Amazon
{
    public class AmazonRestResult
    {
        public bool IsSuccess { get; private set; }
        public string ErrorMessage { get; private set; }
        private AmazonRestResult(bool isSuccess, string errorMessage)
        {
            IsSuccess = isSuccess;
            ErrorMessage = errorMessage;
        }

        public static AmazonRestResult Failure(string errorMessage)
        {
            return new AmazonRestResult(false, errorMessage);
        }

        public static AmazonRestResult Success()
        {
            return new AmazonRestResult(true, "");
        }
    }
}
