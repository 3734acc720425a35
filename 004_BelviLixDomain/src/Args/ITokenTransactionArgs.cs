using BelviLix.Domain;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Args
{
    /// <summary>
    /// A charge against a stored token; the masked card number is kept for display.
    /// </summary>
    public interface ITokenTransactionArgs : IBaseTransactionArgs, ITransactionDetailsArgs, ITransactionMainArgs, IBillingArgs, IShippingArgs, ICustomFieldsArg, ICustomerArgs
    {
        string MaskedCardNumber { get; set; }
        Token Token { get; set; }
    }
}
