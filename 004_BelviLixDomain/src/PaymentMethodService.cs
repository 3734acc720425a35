/*
 * Defines two payment-method reply shapes. One is a page of payment methods with a NextToken for
 * continuation. The other is the PaymentMethodId returned on creation.
 */
using AutoMapper;
using BelviLix.Common;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Mobile.Data.Http;

namespace BelviLix.Domain
{
	public class PaymentMethodsResponse : BaseResponse
	{
		public string NextToken { get; set; }

		public System.Collections.Generic.IEnumerable<PaymentMethod> PaymentMethods { get; set; }
	}

	public class CreatePaymentMethodResponse : BaseResponse
	{
		public string PaymentMethodId { get; set; }
	}
}
