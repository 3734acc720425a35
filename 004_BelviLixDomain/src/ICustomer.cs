/*
 * Contract for a stored customer record: identifiers, default payment method, revision, e-mail,
 * separate billing and shipping contact blocks, three customer custom fields and attached schedule
 * data.
 */
using BelviLix.Domain.Models;
using System.Collections.Generic;
namespace BelviLix.Domain
{
    public interface ICustomer
    {
        string DefaultPaymentMethodId { get; set; }

        string CustomerId { get; set; }

        string CustomerNumber { get; set; }

        /// <summary>
        /// Creation date kept as a string; this contract enforces no format or parsing.
        /// </summary>
        string CreatedDate { get; set; }

        /// <summary>
        /// A string here, while IPaymentMethod.Revision is an int.
        /// </summary>
        string Revision { get; set; }

        string Email { get; set; }

        string BillFirstName { get; set; }

        string BillLastName { get; set; }

        string BillMiddleName { get; set; }

        string BillCompany { get; set; }

        string BillStreet { get; set; }

        string BillCity { get; set; }

        string BillState { get; set; }

        string BillZip { get; set; }

        string BillCountry { get; set; }

        string BillPhone { get; set; }

        /// <summary>
        /// The shipping fields mirror the billing block one for one, from first name to phone.
        /// </summary>
        string ShipFirstName { get; set; }

        string ShipLastName { get; set; }

        string ShipMiddleName { get; set; }

        string ShipCompany { get; set; }

        string ShipStreet { get; set; }

        string ShipCity { get; set; }

        string ShipState { get; set; }

        string ShipZip { get; set; }

        string ShipCountry { get; set; }

        string ShipPhone { get; set; }

        string CustomerCustom01 { get; set; }

        string CustomerCustom02 { get; set; }

        string CustomerCustom03 { get; set; }

        IEnumerable<BasicScheduleData> BasicScheduleData { get; set; }
    }
}
