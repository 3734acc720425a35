/*
 * AutoMapper profile mapping payment method DTOs to and from PaymentMethod, and the DTO result to
 * PaymentMethodsResponse, by member name.
 */
using AutoMapper;

namespace BelviLix.Domain.Mappings
{
	public class PaymentMethodProfile : Profile
	{
		public PaymentMethodProfile()
		{
			CreateMap<Mobile.Data.Dto.HttpRequest.PaymentMethodDto, PaymentMethod>();
			CreateMap<PaymentMethod, Mobile.Data.Dto.HttpRequest.PaymentMethodDto>();

			CreateMap<Mobile.Data.Dto.HttpRequest.PaymentMethodResult, PaymentMethodsResponse>();
		}
	}
}
