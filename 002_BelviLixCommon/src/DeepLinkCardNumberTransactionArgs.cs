/*
 * Adds an optional PrincipalxKey to the card-number args it inherits.
 */
namespace BelviLix.Common;

public class DeepLinkCardNumberTransactionArgs : CardNumberTransactionArgs, IDeepLinkCardNumberTransactionArgs
{
    public string? PrincipalxKey { get; set; }
}
