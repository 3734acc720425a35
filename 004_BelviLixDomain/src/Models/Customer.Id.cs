namespace BelviLix.Domain.Models
{
	public partial class Customer
	{
		/// <summary>
		/// The customer's id as a number; null when it is not one.
		/// </summary>
		public int? Id => int.TryParse(CustomerId, out var id) ? id : (int?)null;

		/// <summary>
		/// The customer's cards, once loaded.
		/// </summary>
		public System.Collections.Generic.List<BelviLix.Domain.PaymentMethod> Cards { get; set; } = new System.Collections.Generic.List<BelviLix.Domain.PaymentMethod>();
	}
}
