/*
 * Copies a stored TransactionHistory record onto transaction argument objects, and sorts process
 * types by the input they need. The card and check overloads of MapFrom each call the base
 * overload first. The base overload fills the amount, invoice, description, billing, shipping and
 * custom fields, and each overload then adds its own payment fields. The classification methods
 * all derive from one set of reference-number-only types: Refund, Void and Capture.
 */
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;

namespace BelviLix
{
    public static class NewTransactionHelper
    {
        public static void MapFrom(this ITokenTransactionArgs args, TransactionHistory d)
        {
            // The explicit cast selects the base overload; without it, overload resolution would
            // pick this same, more specific overload and recurse endlessly.
            MapFrom(((IBaseTransactionArgs)args), d);

            args.MaskedCardNumber = d.MaskedCardNumber;
            args.Token = d.Token;
            args.BillingEmail = d.BillingEmail;

            // Only the DateValue part of the stored expiration date is copied onto the arguments.
            args.ExpirationDate = d.ExpirationDate.DateValue;
            // The cardholder name is taken from the history's AccountName field.
            args.CardholderName = d.AccountName;
        }

        public static void MapFrom(this ICheckTransactionArgs args, TransactionHistory d)
        {
            MapFrom(((IBaseTransactionArgs)args), d);

            args.AccountName = d.AccountName;
            args.RoutingNumber = d.RoutingNumber;
            // The check account number is filled from MaskedCardNumber, so it carries whatever
            // masked value the history record holds.
            args.AccountNumber = d.MaskedCardNumber;
            args.Token = d.Token;
            args.BillingEmail = d.BillingEmail;
        }

        public static void MapFrom(this IBaseTransactionArgs args, TransactionHistory d)
        {
            args.ChargeAmount = d.Amount;

            args.Invoice = d.Invoice;
            args.Description = d.Description;

            args.BillingFirstName = d.BillingFirstName;
            args.BillingLastName = d.BillingLastName;
            args.BillingAddress = d.BillingAddress;
            args.BillingCity = d.BillingCity;
            args.BillingCompany = d.BillingCompany;
            args.BillingCountry = d.BillingCountry;
            args.BillingPhoneNumber = d.BillingPhoneNumber;
            args.BillingPostcode = d.BillingPostcode;
            args.BillingProvince = d.BillingProvince;

            args.ShippingFirstName = d.ShippingFirstName;
            args.ShippingLastName = d.ShippingLastName;
            args.ShippingAddress = d.ShippingAddress;
            args.ShippingCity = d.ShippingCity;
            args.ShippingCompany = d.ShippingCompany;
            args.ShippingCountry = d.ShippingCountry;
            args.ShippingPhoneNumber = d.ShippingPhoneNumber;
            args.ShippingPostcode = d.ShippingPostcode;
            args.ShippingProvince = d.ShippingProvince;

            args.Custom01 = d.Custom01;
            args.Custom02 = d.Custom02;
            args.Custom03 = d.Custom03;
        }

        public static bool IsReferenceNumberOnlyTransactionType(TransactionProcessType type)
        {
            return type == TransactionProcessType.Refund ||
                type == TransactionProcessType.Void ||
                type == TransactionProcessType.Capture;
        }

        public static bool IsCCNumAndExpDateTransactionType(TransactionProcessType type)
        {
            return type == TransactionProcessType.Charge ||
                type == TransactionProcessType.Credit ||
                type == TransactionProcessType.AuthOnly;
        }

        public static bool IsAmountRequiredFor(TransactionProcessType type)
        {
            // Amount is required for every type outside Refund, Void and Capture; for example
            // Charge gives true and Void gives false.
            return !IsReferenceNumberOnlyTransactionType(type);
        }

        public static bool IsCardReaderProcesable(TransactionProcessType type)
        {
            // Uses the same rule as IsAmountRequiredFor, so a type needs an amount exactly when it
            // can be processed through the card reader.
            return !IsReferenceNumberOnlyTransactionType(type);
        }
    }
}
