/*
 * Contract for a transaction's billing contact: first and last name, company, two address lines,
 * city, province, postcode, country, phone and e-mail, all as settable strings.
 */
using BelviLix.Domain;

namespace BelviLix.Domain.Args
{
    public interface IBillingArgs
    {
        string BillingFirstName { get; set; }
        string BillingLastName { get; set; }
        string BillingCompany { get; set; }
        string BillingAddress { get; set; }
        string BillingAddress2 { get; set; }
        string BillingCity { get; set; }
        string BillingProvince { get; set; }
        string BillingPostcode { get; set; }
        string BillingCountry { get; set; }
        string BillingPhoneNumber { get; set; }
        string BillingEmail { get; set; }
    }
}
