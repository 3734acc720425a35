namespace BelviLix.Common
{
    /// <summary>The gateway's results of a direct transaction (ITransaction.Result) and the transaction error code that marks none.</summary>
    public static class DomainValues
    {
        public const string DIRECT_RESPONSE_RESULT_APPROVED = "A";
        public const string DIRECT_RESPONSE_RESULT_DECLINED = "D";
        public const string DIRECT_RESPONSE_RESULT_ERROR = "E";
        public const int INVALID_IF_ERROR_CODE = -1;
    }
}
