/*
 * Carries only the CustomerId returned after creating a customer.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain
{
	public class NewCustomerResponse : BaseResponse
	{
		public string CustomerId { get; set; }
	}
}
