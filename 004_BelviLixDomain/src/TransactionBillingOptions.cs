/*
 * Maps billing fields from transaction arguments onto gateway field names in a string dictionary,
 * one entry per field, with values passed as-is, including null.
 */
using BelviLix.Domain.Args;
using System.Collections.Generic;

namespace BelviLix.Domain
{
    public class TransactionBillingOptions : Dictionary<string, string>
    {
        /// <summary>
        /// The same BillingPhoneNumber fills both xBillPhone and xBillMobile; a null args throws as
        /// soon as the first property is read.
        /// </summary>
        public static TransactionBillingOptions FillWith(IBaseTransactionArgs args)
        {
            return new TransactionBillingOptions
            {
                { "xBillFirstName", args.BillingFirstName },
                { "xBillLastName", args.BillingLastName },
                { "xBillCompany", args.BillingCompany },
                { "xBillStreet", args.BillingAddress },
                { "xBillStreet2", args.BillingAddress2 },
                { "xBillCity", args.BillingCity },
                { "xBillState", args.BillingProvince },
                { "xBillZip", args.BillingPostcode },
                { "xBillCountry", args.BillingCountry },
                { "xBillPhone", args.BillingPhoneNumber },
                { "xBillMobile", args.BillingPhoneNumber }
            };
        }
    }
}
