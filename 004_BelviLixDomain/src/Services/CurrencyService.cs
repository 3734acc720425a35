/*
 * Builds amount-calculation objects for card and check payments and picks the currency symbol from
 * the current Principal's country.
 */
using System;

namespace BelviLix.Domain.Services
{
    public class CurrencyService : ICurrencyService
    {
        private IPrincipalService principalService;
        public CurrencyService(IPrincipalService principalService)
        {
            this.principalService = principalService;
        }
        /// <summary>
        /// Card calculations carry no fees; check calculations take their fees explicitly.
        /// </summary>
        public ICreditCardTransactionAmountCalculation GetCCAmountCalculation(decimal chargeAmount) => new TransactionAmountCalculation { Amount = chargeAmount };

        public ICheckTransactionAmountCalculation GetCheckAmountCalculation(decimal checkAmount, decimal checkFees) => new TransactionAmountCalculation { Amount = checkAmount, Fees = checkFees };

        public string GetCurrencySymbol()
        {
            try
            {
                // Result blocks until the principal lookup finishes. A null service or principal,
                // or any exception, falls back to "$"; only a Canadian principal gets "C$".
                var principal = this.principalService?.GetPrincipalAsync().Result;
                if (principal != null && principal.IsCanadian())
                {
                return "C$";
                }
                return "$";
            }catch(Exception e)
            {
                Console.WriteLine(e);
                return "$";
            }
        }

    }

}
