/*
 * Holds the command name and the caller's transaction arguments, which are shared by direct and
 * visual requests. It also holds the IsValid and ValidationErrors results that
 * SDKRequestBaseValidator writes while it is being constructed. ProvideInitialValues merges the
 * caller's arguments onto the argument object that a transaction service exposes, and both request
 * kinds call it right before they execute.
 */
namespace BelviLix.Mobile.SDK.Common
{
    using Domain.Args;
    using Domain.Services;

    public class SDKBaseRequest : ISDKBaseRequest
    {
        /// <summary>
        /// Set only through the constructor. Validators and executors read it to choose the service
        /// path.
        /// </summary>
        public string xCommand { get; }
        /// <summary>
        /// Written by the SDKRequestBaseValidator constructor, and stays false, its default, until
        /// a validator has run over this request.
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// Holds the base-level messages first, then those of the concrete validator. It is null
        /// until a validator runs.
        /// </summary>
        public string[] ValidationErrors { get; set; }
        /// <summary>
        /// May be null. Validation reports that case, and ProvideInitialValues then returns the
        /// service values unchanged.
        /// </summary>
        public ISDKTransactionArgs transactionArgs { get; set; }

        public SDKBaseRequest(string xCommand, ISDKTransactionArgs transactionArgs)
        {
            this.xCommand = xCommand;
            this.transactionArgs = transactionArgs;
        }

        /// <summary>
        /// Starts from service.SDKTransactionArgs and overwrites the listed fields with the
        /// caller's values. It writes onto the object that property returned, not onto a copy made
        /// here.
        /// </summary>
        public ISDKTransactionArgs ProvideInitialValues(ITransactionService service)
        {
            var initialArgs = service.SDKTransactionArgs;

            // Each listed field is copied unconditionally, so a null or empty caller value
            // replaces whatever the service object held. Fields not listed keep their service
            // values.
            if (transactionArgs != null)
            {
                initialArgs.Address = transactionArgs.Address;
                initialArgs.AllowDuplicate = transactionArgs.AllowDuplicate;
                initialArgs.AuthCode = transactionArgs.AuthCode;
                initialArgs.BillingAddress = transactionArgs.BillingAddress;
                initialArgs.BillingAddress2 = transactionArgs.BillingAddress2;
                initialArgs.BillingCity = transactionArgs.BillingCity;
                initialArgs.BillingCompany = transactionArgs.BillingCompany;
                initialArgs.BillingCountry = transactionArgs.BillingCountry;
                initialArgs.BillingEmail = transactionArgs.BillingEmail;
                initialArgs.BillingFirstName = transactionArgs.BillingFirstName;
                initialArgs.BillingLastName = transactionArgs.BillingLastName;
                initialArgs.BillingPhoneNumber = transactionArgs.BillingPhoneNumber;
                initialArgs.BillingPostcode = transactionArgs.BillingPostcode;
                initialArgs.BillingProvince = transactionArgs.BillingProvince;
                initialArgs.CardholderName = transactionArgs.CardholderName;
                initialArgs.CardNumber = transactionArgs.CardNumber;
                initialArgs.ChargeAmount = transactionArgs.ChargeAmount;
                initialArgs.Custom01 = transactionArgs.Custom01;
                initialArgs.Custom02 = transactionArgs.Custom02;
                initialArgs.Custom03 = transactionArgs.Custom03;
                initialArgs.CustomerId = transactionArgs.CustomerId;
                initialArgs.Cvv = transactionArgs.Cvv;
                initialArgs.Description = transactionArgs.Description;
                initialArgs.EmailReceiptAddress = transactionArgs.EmailReceiptAddress;
                initialArgs.ExpirationDate = transactionArgs.ExpirationDate;
                initialArgs.Invoice = transactionArgs.Invoice;
                initialArgs.PoNumber = transactionArgs.PoNumber;
                initialArgs.PostalCode = transactionArgs.PostalCode;
                initialArgs.ReferenceNumber = transactionArgs.ReferenceNumber;
                initialArgs.SendEmailReceipt = transactionArgs.SendEmailReceipt;
                initialArgs.ShippingAddress = transactionArgs.ShippingAddress;
                initialArgs.ShippingAddress2 = transactionArgs.ShippingAddress2;
                initialArgs.ShippingCity = transactionArgs.ShippingCity;
                initialArgs.ShippingCompany = transactionArgs.ShippingCompany;
                initialArgs.ShippingCountry = transactionArgs.ShippingCountry;
                initialArgs.ShippingFirstName = transactionArgs.ShippingFirstName;
                initialArgs.ShippingLastName = transactionArgs.ShippingLastName;
                initialArgs.ShippingPhoneNumber = transactionArgs.ShippingPhoneNumber;
                initialArgs.ShippingPostcode = transactionArgs.ShippingPostcode;
                initialArgs.ShippingProvince = transactionArgs.ShippingProvince;
                initialArgs.Signature = transactionArgs.Signature;
                initialArgs.UseClientIp = transactionArgs.UseClientIp;
                initialArgs.UserName = transactionArgs.UserName;
            }

            // When transactionArgs is null, this is the service object exactly as it was received.
            return initialArgs;
        }
    }
}
