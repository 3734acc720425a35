/*
 * Transaction kinds, with AuthOnly sharing Auth's value. Is returns false for null and otherwise
 * compares values, so AuthOnly matches Auth.
 */
namespace BelviLix.Common
{
    public enum TransactionType
    {
        Sale,
        Auth,
        Capture,
        Credit,
        Refund,
        Save,
        CreditAuth,
        Void,
        GiftBalance,
        // the name the domain and app use
        AuthOnly = Auth
    }

    public static class TransactionTypeExtensions
    {
        public static bool Is(this TransactionType? type, TransactionType val)
        {
            return type.HasValue && type == val;
        }
    }
}
