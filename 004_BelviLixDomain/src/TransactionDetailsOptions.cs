/*
 * Maps the transaction details onto fixed option keys and adds nothing when Details is null. Each
 * value is passed to Add as it is, null or not. The duplicate-override flag is stored as lowercase
 * text, so true becomes "True" and then "true".
 */
using System;
using BelviLix.Common;

namespace BelviLix.Domain;

public class TransactionDetailsOptions : BaseOptionsDictionary
{
    public TransactionDetailsOptions(IBaseTransactionArgs args)
    {
        if (args.Details != null)
        {
            var details = args.Details;
            
            base.Add("Invoice", details.Invoice);
            base.Add("Description", details.Description);
            base.Add("PONum", details.PONum);
            base.Add("Clerk", details.Clerk);
            base.Add("Memo", details.Memo);
            base.Add("DuplicateOverrideFlag", details.OverrideDuplicate.ToString().ToLower());
            base.Add("Comments", details.Comments);
            base.Add("MerchReference", details.MerchReference);
            base.Add("Batch", details.Batch);
        }
    }
}
