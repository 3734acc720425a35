/*
 * Holds an optional amount and count for one kind of transaction and formats them as currency
 * followed by the count in parentheses. SaleCreditVoid groups three of these for sale, credit and
 * void. ToString(bool) sets a one-shot flag that the parameterless ToString reads and clears, so
 * the flag affects only that single call.
 */
using System;
using BelviLix.Mobile.Data.Dto;

namespace BelviLix.Domain.Models
{
    public class AmountCount
    {
        private const string Valute = "$";

        public double? Amount { get; set; }

        public int? Count { get; set; }

        private bool showPositiveAmount;

        public bool HasValue
        {
            get
            {
                // A zero count counts as no value: Amount 5 with Count 0 gives false.
                return Amount != null && Count != null && Count > 0;
            }
        }

        public override string ToString()
        {
            string retVal = "";
            double amount = GetAmountValue();

            // for credit transactions we're want to show it as a positive number
            if (showPositiveAmount)
            {
                // Cleared before use so a later plain ToString() call shows the sign again.
                showPositiveAmount = false;
                if (amount < 0)
                {
                    amount = amount * -1;
                }
            }

            // Formats with the current culture's currency format; under en-US, Amount -12.5 and
            // Count 3 with ToString(true) give "$12.50(3)".
            retVal += amount.ToString("C");

            retVal += "(";
            retVal += GetCountValue().ToString();
            retVal += ")";

            return retVal;
        }

        public string ToString(bool showPositiveAmount)
        {
            this.showPositiveAmount = showPositiveAmount;
            return ToString();
        }

        public double GetAmountValue()
        {
            return Amount ?? 0;
        }

        public int GetCountValue()
        {
            return Count ?? 0;
        }
    }

    public class SaleCreditVoid
    {
        public SaleCreditVoid()
        {
            Sale = new AmountCount();
            Credit = new AmountCount();
            Void = new AmountCount();
        }
        
        public AmountCount Sale { get; set; }

        public AmountCount Credit { get; set; }

        public AmountCount Void { get; set; }

        public bool SomeHasValue()
        {
            return Sale.HasValue || Credit.HasValue || Void.HasValue;
        }

        public AmountCount GetTotal()
        {
            AmountCount amount = new AmountCount();
            // The amount sums sale and credit only, while the count adds all three. Example: sale
            // 100 (2), credit -20 (1), void 5 (1) give amount 80 and count 4.
            amount.Amount = Sale.GetAmountValue() + Credit.GetAmountValue();
            amount.Count = Sale.GetCountValue() + Credit.GetCountValue() + Void.GetCountValue();
            return amount;
        }
    }
}
