/*
 * Holds one customer record as text fields: billing and shipping contact details, three custom
 * fields, a default payment method id, revision and creation date, plus schedule data. It
 * implements ICustomer over the members BaseResponse supplies. No value is parsed or validated
 * here, so CreatedDate stays whatever string arrived.
 */
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using System.Collections.Generic;

namespace BelviLix.Domain
{
	public class CustomerResponse : BaseResponse, ICustomer
	{
		public string DefaultPaymentMethodId { get; set; }

		public string CustomerId { get; set; }

		public string CustomerNumber { get; set; }

		public string CreatedDate { get; set; }

		public string Revision { get; set; }

		public string Email { get; set; }

		public string BillFirstName { get; set; }

		public string BillLastName { get; set; }

		public string BillMiddleName { get; set; }

		public string BillCompany { get; set; }

		public string BillStreet { get; set; }

		public string BillCity { get; set; }

		public string BillState { get; set; }

		public string BillZip { get; set; }

		public string BillCountry { get; set; }

		public string BillPhone { get; set; }

		public string ShipFirstName { get; set; }

		public string ShipLastName { get; set; }

		public string ShipMiddleName { get; set; }

		public string ShipCompany { get; set; }

		public string ShipStreet { get; set; }

		public string ShipCity { get; set; }

		public string ShipState { get; set; }

		public string ShipZip { get; set; }

		public string ShipCountry { get; set; }

		public string ShipPhone { get; set; }

		public string CustomerCustom01 { get; set; }

		public string CustomerCustom02 { get; set; }

		public string CustomerCustom03 { get; set; }

		/// <summary>
		/// Shares its name with its element type, BasicScheduleData. It can be null when the reply
		/// carries no schedules.
		/// </summary>
		public IEnumerable<BasicScheduleData> BasicScheduleData { get; set; }
	}
}
