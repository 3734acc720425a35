/*
 * Copies the first three custom fields from transaction arguments into xCustom01 to xCustom03; the
 * later custom fields are written by TransactionOptions.
 */
using System.Collections.Generic;
using BelviLix.Domain.Args;

namespace BelviLix.Domain.Transactions
{
    public class TransactionCustomFieldsOptions : Dictionary<string, string>
    {
        public static TransactionCustomFieldsOptions FillWith(IBaseTransactionArgs args)
        {
            return new TransactionCustomFieldsOptions()
            {
                {"xCustom01", args.Custom01 },
                {"xCustom02", args.Custom02 },
                {"xCustom03", args.Custom03 }
            };
        }
    }
}
