/*
 * Holds customer search criteria: identifiers, e-mail, a deleted flag, and billing name, company,
 * address and phone fields.
 */
namespace BelviLix.Domain.Models
{
    public interface ICustomerFilter
    {
        string CustomerId { get; set; }
        string CustomerNumber { get; set; }
        /// <summary>
        /// IsDeleted is a plain bool, so it always has a value (false unless set), unlike the
        /// nullable flags of IRecurringScheduleFilter.
        /// </summary>
        bool IsDeleted { get; set; }
        string Email { get; set; }
        string BillFirstName { get; set; }
        string BillLastName { get; set; }
        string BillMiddleName { get; set; }
        string BillCompany { get; set; }
        string BillStreet { get; set; }
        string BillStreet2 { get; set; }
        string BillCity { get; set; }
        string BillState { get; set; }
        string BillZip { get; set; }
        string BillCountry { get; set; }
        string BillPhoneNumber { get; set; }
        /// <summary>
        /// BillPhoneNumber, BillPhone and BillMobile are three separate members.
        /// </summary>
        string BillPhone { get; set; }
        string BillMobile { get; set; }
        string BillFax { get; set; }
    }
}
