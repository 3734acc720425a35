/*
 * Maps an AccountType to its display label, returning null for any value other than Checking or
 * Savings.
 */
namespace BelviLix.Domain.Models
{
    public static class AccountTypeExtenstion
    {
        public static string Localization(AccountType type)
        {
            switch (type)
            {
                case AccountType.Checking:
                    return "Checking";
                case AccountType.Savings:
                    return "Saving";
            }
            return null;
        }
    }
}
