/*
 * Five-digit error codes kept as strings so their leading zeros survive; all zeros means no error.
 */
namespace BelviLix.Mobile.Data
{
    public static class ErrorCodes
    {
        public const string NoError = "00000";
        public const string KeyIsInactive = "01659";
        public const string SpecifiedKeyNotFound = "01208";
    }
}
