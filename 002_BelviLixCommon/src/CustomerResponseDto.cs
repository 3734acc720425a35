/*
 * Holds a customer record carried in a response: identifiers, email, billing and shipping contact
 * fields, three custom fields and a sequence of schedule entries. Every property has a public
 * setter and a private getter, so outside code can assign values but only members of this class
 * can read them.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;
using System.Collections.Generic;

namespace BelviLix.Common
{
    public class CustomerResponseDto : BaseResponse
    {
        /// <summary>
        /// No format or null check runs on assignment here or on any property below, so any string
        /// is kept as given.
        /// </summary>
        public string DefaultPaymentMethodId { private get; set; }

        public string CustomerId { private get; set; }

        public string CustomerNumber { private get; set; }

        public string Revision { private get; set; }

        public string Email { private get; set; }

        public string BillFirstName { private get; set; }

        public string BillLastName { private get; set; }

        public string BillMiddleName { private get; set; }

        public string BillCompany { private get; set; }

        public string BillStreet { private get; set; }

        public string BillCity { private get; set; }

        public string BillState { private get; set; }

        public string BillZip { private get; set; }

        public string BillCountry { private get; set; }

        public string BillPhone { private get; set; }

        /// <summary>
        /// The Ship fields match the Bill fields one for one, from first name through phone.
        /// </summary>
        public string ShipFirstName { private get; set; }

        public string ShipLastName { private get; set; }

        public string ShipMiddleName { private get; set; }

        public string ShipCompany { private get; set; }

        public string ShipStreet { private get; set; }

        public string ShipCity { private get; set; }

        public string ShipState { private get; set; }

        public string ShipZip { private get; set; }

        public string ShipCountry { private get; set; }

        public string ShipPhone { private get; set; }

        public string CustomerCustom01 { private get; set; }

        public string CustomerCustom02 { private get; set; }

        public string CustomerCustom03 { private get; set; }

        /// <summary>
        /// Stays null until a value is assigned, and any IEnumerable can be stored, including a
        /// lazy sequence.
        /// </summary>
        public IEnumerable<BasicScheduleDataDto> BasicScheduleData { private get; set; }
    }
}
