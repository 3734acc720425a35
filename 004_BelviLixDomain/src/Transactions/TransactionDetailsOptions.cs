/*
 * Builds invoice and description entries for a transaction, adding a purchase order number only
 * when one is present.
 */
using System.Collections.Generic;
using BelviLix.Domain.Args;

namespace BelviLix.Domain.Transactions
{
    public class TransactionDetailsOptions : Dictionary<string, string>
    {
        public static TransactionDetailsOptions FillWith(IBaseTransactionArgs args)
        {
            var payload = new TransactionDetailsOptions()
            {
                {"xInvoice", args.Invoice },
                {"xDescription", args.Description }
            };

            // A PO of "  42 " becomes "42"; null or whitespace-only input leaves xPoNum out
            // entirely.
            var poNumber = args?.PoNumber?.Trim() ?? string.Empty;

            if (!string.IsNullOrWhiteSpace(poNumber))
            {
                payload.Add("xPoNum", poNumber);
            }

            return payload;

        }
    }
}
