/*
 * Holds up to four section view models for the optional transaction fields, and any of them may be
 * null. The constructor fills each section that is present from the starting arguments. The page
 * then edits those sections and Done pops the page. Provide later copies each present section's
 * values into the transaction arguments, and CleanForm empties the same sections. The page hides
 * the billing or shipping section when it is absent.
 */
using System;
using BelviLix.Domain.Args;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The optional fields of a new transaction (invoice, PO number, description, billing,
    /// shipping, custom fields), shown on AdvancedOptionsPage and copied into the transaction
    /// arguments when it is processed. Prefilled from the arguments a transaction starts with.
    /// </summary>
    public class AdvancedOptionsViewModel : BaseViewModel, IFormCleaner
    {
        /// <summary>
        /// The default form has only the details and custom-field sections. Billing and shipping
        /// are null, so both stay hidden and Provide copies only invoice, PO number, description
        /// and the three custom fields, leaving the address arguments untouched.
        /// </summary>
        public AdvancedOptionsViewModel() : this(new TransactionDetailsViewModel(), null, null, new CustomFieldsViewModel(), null, null, null)
        {
        }

        public AdvancedOptionsViewModel(TransactionDetailsViewModel optionsViewModel,
            ShippingViewModel optionsShippingViewModel,
            BillingViewModel optionsBillingViewModel,
            CustomFieldsViewModel optionsCustomFieldsViewModel,
            BaseViewModel optionsEmailViewModel,
            BaseViewModel optionsSMSViewModel,
            IBaseTransactionArgs prefillArgs)
        {
            TransactionDetails = optionsViewModel;
            Shipping = optionsShippingViewModel;
            Billing = optionsBillingViewModel;
            CustomFields = optionsCustomFieldsViewModel;

            if (prefillArgs != null)
            {
                // Each section is null-checked because callers may pass only some sections, and an
                // absent section gets no prefill.
                TransactionDetails?.Prefil(prefillArgs);
                Shipping?.Prefil(prefillArgs);
                Billing?.Prefil(prefillArgs);
                CustomFields?.Prefil(prefillArgs);
            }

            // Done only pops the page; the entered values stay in the section view models until
            // Provide copies them.
            DoneCommand = new Command(async () => await NavPage.PopProviderAsync());
        }

        public TransactionDetailsViewModel TransactionDetails { get; }
        public ShippingViewModel Shipping { get; }
        public BillingViewModel Billing { get; }
        public CustomFieldsViewModel CustomFields { get; }

        public bool IsCustomerTransaction { get; protected set; }

        public bool BillingVisible => Billing != null;
        public bool ShippingVisible => Shipping != null;

        /// <summary>
        /// The amount being charged, shown at the top of the page.
        /// </summary>
        public string ChargedAmountValue { get; set; }

        /// <summary>
        /// Extra fees added to a check payment; none are set on this page.
        /// </summary>
        public decimal CheckFeesValue { get; set; }

        public Command DoneCommand { get; }

        public override string LeftText => "Done";
        public override Color LeftTextColor => Colors.DefaultRed;
        /// <summary>
        /// The header's left button runs the same command as Done.
        /// </summary>
        public override EventHandler LeftTextClick => (s, e) => DoneCommand.Execute(null);

        /// <summary>
        /// Copies the entered fields into the transaction arguments.
        /// </summary>
        public void Provide(IBaseTransactionArgs args)
        {
            // args must be non-null whenever any section exists. A missing section's fields are
            // not written, so with Shipping null the args keep whatever shipping values they
            // already had.
            if (TransactionDetails != null)
            {
                args.Invoice = TransactionDetails.Invoice;
                args.PoNumber = TransactionDetails.PoNumber;
                args.Description = TransactionDetails.Description;
            }
            if (Billing != null)
            {
                args.BillingFirstName = Billing.FirstName;
                args.BillingLastName = Billing.LastName;
                args.BillingCompany = Billing.Company;
                args.BillingAddress = Billing.Address;
                args.BillingCity = Billing.City;
                args.BillingProvince = Billing.Province;
                args.BillingPostcode = Billing.Postcode;
                args.BillingCountry = Billing.Country;
                args.BillingPhoneNumber = Billing.PhoneNumber;
            }
            if (Shipping != null)
            {
                args.ShippingFirstName = Shipping.FirstName;
                args.ShippingLastName = Shipping.LastName;
                args.ShippingCompany = Shipping.Company;
                args.ShippingAddress = Shipping.Address;
                args.ShippingCity = Shipping.City;
                args.ShippingProvince = Shipping.Province;
                args.ShippingPostcode = Shipping.Postcode;
                args.ShippingCountry = Shipping.Country;
                args.ShippingPhoneNumber = Shipping.PhoneNumber;
            }
            if (CustomFields != null)
            {
                args.Custom01 = CustomFields.Custom01;
                args.Custom02 = CustomFields.Custom02;
                args.Custom03 = CustomFields.Custom03;
            }
        }

        /// <summary>
        /// Clears only the sections that exist, matching the null checks in Provide.
        /// </summary>
        public void CleanForm()
        {
            TransactionDetails?.CleanForm();
            Shipping?.CleanForm();
            Billing?.CleanForm();
            CustomFields?.CleanForm();
        }
    }
}
