/*
 * Combines the base, details, main, billing, shipping, custom-field and customer argument groups
 * and adds a reference number.
 */
using BelviLix.Mobile.Data.Dto;

namespace BelviLix.Domain.Args
{
    public interface IReferenceNumberTransactionArgs : IBaseTransactionArgs, ITransactionDetailsArgs, ITransactionMainArgs, IBillingArgs, IShippingArgs, ICustomFieldsArg, ICustomerArgs
    {
        string ReferenceNumber { get; set; }
    }
}
