using System.Collections.Generic;

namespace BelviLix.Domain.Models
{
	/// <inheritdoc />
	/// <summary>
	/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
	/// </summary>
	/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
	public partial class Customer : ICustomer
	{
		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string DefaultPaymentMethodId { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string CustomerId { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string CustomerNumber { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string CreatedDate { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string Revision { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string Email { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string BillFirstName { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string BillLastName { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string BillMiddleName { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string BillCompany { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string BillStreet { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string BillCity { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string BillState { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string BillZip { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string BillCountry { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string BillPhone { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string ShipFirstName { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string ShipLastName { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string ShipMiddleName { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string ShipCompany { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string ShipStreet { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string ShipCity { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string ShipState { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string ShipZip { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string ShipCountry { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string ShipPhone { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string CustomerCustom01 { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string CustomerCustom02 { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public string CustomerCustom03 { get; set; }

		/// <inheritdoc />
		/// <summary>
		/// For description, see interface <see cref="T:BelviLix.Domain.Models.ICustomer" />.
		/// </summary>
		/// <seealso cref="T:BelviLix.Domain.Models.ICustomer" />
		public IEnumerable<BasicScheduleData> BasicScheduleData { get; set; }
	}
}
