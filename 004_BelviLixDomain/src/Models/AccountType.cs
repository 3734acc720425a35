/*
 * Lists account kinds; Checking is zero and so the default.
 */
namespace BelviLix.Domain.Models
{
    public enum AccountType
    {
        Checking,
        Savings,
        NotApplicable,
        Web,
        CorporateChecking,
        CorporateSavings,
        Reject
    }
}
