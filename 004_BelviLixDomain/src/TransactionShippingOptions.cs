/*
 * Adds origin zip, destination zip and destination country as shipping options. It does so only
 * when Details and its ShippingDetails are both present; otherwise nothing is added.
 */
using BelviLix.Common;

namespace BelviLix.Domain;

public class TransactionShippingOptions : BaseOptionsDictionary
{
    public TransactionShippingOptions(IBaseTransactionArgs args)
    {
        if(args.Details != null)
        {   
            var shippingDetails = args.Details.ShippingDetails;

            if(shippingDetails != null)
            {
                base.Add("ShipFromZip", shippingDetails.FromZipCode);
                base.Add("ShipToZip", shippingDetails.ToZipCode);
                base.Add("ShipToCountry", shippingDetails.ToCountry);
            }
        }
    }
}
