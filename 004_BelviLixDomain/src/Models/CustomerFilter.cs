/*
 * Carries customer search criteria through ICustomerFilter: identifiers, a deleted flag, email,
 * and the billing name, company, address and phone fields.
 */
namespace BelviLix.Domain.Models
{
    public class CustomerFilter : ICustomerFilter
    {
        public string CustomerId { get; set; }
        public string CustomerNumber { get; set; }
        /// <summary>
        /// Unlike the string fields, IsDeleted cannot be left unset and defaults to false.
        /// </summary>
        public bool IsDeleted { get; set; }
        public string Email { get; set; }
        public string BillFirstName { get; set; }
        public string BillLastName { get; set; }
        public string BillMiddleName { get; set; }
        public string BillCompany { get; set; }
        public string BillStreet { get; set; }
        public string BillStreet2 { get; set; }
        public string BillCity { get; set; }
        public string BillState { get; set; }
        public string BillZip { get; set; }
        public string BillCountry { get; set; }
        public string BillPhoneNumber { get; set; }
        public string BillPhone { get; set; }
        public string BillMobile { get; set; }
        public string BillFax { get; set; }
    }
}
