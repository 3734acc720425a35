/*
 * Copies the shipping fields of transaction arguments into a string dictionary keyed by fixed
 * xShip field names. This type fits the option collections that BaseService.TryMergeOptions
 * accepts.
 */
using System.Collections.Generic;
using BelviLix.Domain.Args;

namespace BelviLix.Domain.Transactions
{
    public class TransactionShippingOptions : Dictionary<string, string>
    {
        public static TransactionShippingOptions FillWith(IBaseTransactionArgs args)
        {
            // The initializer calls Add, so keys must be unique, and all eleven are; null argument
            // values are stored as null entries, and both xShipPhone and xShipMobile take
            // ShippingPhoneNumber.
            var options = new TransactionShippingOptions
            {
                {"xShipFirstName", args.ShippingFirstName},
                {"xShipLastName", args.ShippingLastName},
                {"xShipCompany", args.ShippingCompany},
                {"xShipStreet", args.ShippingAddress},
                {"xShipStreet2", args.ShippingAddress2},
                {"xShipCity", args.ShippingCity},
                {"xShipState", args.ShippingProvince},
                {"xShipZip", args.ShippingPostcode},
                {"xShipCountry", args.ShippingCountry},
                {"xShipPhone", args.ShippingPhoneNumber},
                {"xShipMobile", args.ShippingPhoneNumber}
            };

            return options;
        }
    }
}
