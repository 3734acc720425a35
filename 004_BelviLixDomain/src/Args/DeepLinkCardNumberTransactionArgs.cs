/*
 * Card-number transaction arguments extended with a PrincipalxKey string.
 */
namespace BelviLix.Domain.Args
{
    public class DeepLinkCardNumberTransactionArgs : CardNumberTransactionArgs, IDeepLinkCardNumberTransactionArgs
    {
        public string PrincipalxKey { get; set; }
    }
}
