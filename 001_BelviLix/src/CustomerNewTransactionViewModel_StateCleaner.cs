/*
 * Defines a type whose constructor takes the customer new-transaction flow and the total amount,
 * signature and additional-info view models, so whoever creates it must supply all four.
 */
using Autofac;
using BelviLix.Domain.Services;

namespace BelviLix;

public class CustomerNewTransactionViewModel_StateCleaner
{
    public CustomerNewTransactionViewModel_StateCleaner(
        Customer_NewTransactionFlow flow,
        Customer_TotalAmountViewModel totalAmountViewModel,
        Customer_SignatureViewModel signatureViewModel,
        Customer_AdditionalInfoSharedViewModel additionalInfoSharedViewModel)
    {
    }
}
