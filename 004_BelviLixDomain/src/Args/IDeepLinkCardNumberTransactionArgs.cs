/*
 * Card-number transaction arguments contract that adds a PrincipalxKey string.
 */
namespace BelviLix.Domain.Args
{
    public interface IDeepLinkCardNumberTransactionArgs : ICardNumberTransactionArgs
    {
        string PrincipalxKey { get; set; }
    }
}
