/*
 * Holds a shipping contact as separate plain strings: name, company, two address lines, city,
 * province, postcode, country and phone.
 */
namespace BelviLix.Domain.Args
{
    public interface IShippingArgs
    {
        string ShippingFirstName { get; set; }
        string ShippingLastName { get; set; }
        string ShippingCompany { get; set; }
        string ShippingAddress { get; set; }
        string ShippingAddress2 { get; set; }
        string ShippingCity { get; set; }
        /// <summary>
        /// The region field is a province, and nothing here enforces a format on any of these
        /// strings.
        /// </summary>
        string ShippingProvince { get; set; }
        string ShippingPostcode { get; set; }
        string ShippingCountry { get; set; }
        string ShippingPhoneNumber { get; set; }
    }
}
