/*
 * Copies every custom key and value from the transaction arguments into the options dictionary; a
 * null Custom adds nothing.
 */
using BelviLix.Common;

namespace BelviLix.Domain;

public class TransactionCustomFieldsOptions : BaseOptionsDictionary
{
    public TransactionCustomFieldsOptions(IBaseTransactionArgs args)
    {
        if(args.Custom != null)
        {
            foreach(var custom in args.Custom)
            {
                base.Add(custom.Key, custom.Value);
            }
        }
    }
}
