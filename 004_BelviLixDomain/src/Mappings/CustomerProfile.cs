/*
 * AutoMapper profile that registers maps between the HTTP customer DTOs and the domain customer
 * and schedule models, mostly in both directions with name-based member matching.
 */
using AutoMapper;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Mappings
{
	public class CustomerProfile : Profile
	{
		public CustomerProfile()
		{
			CreateMap<Mobile.Data.Dto.HttpRequest.CustomerDto, Customer>();

			// Mapping back to the DTO leaves BasicScheduleData and CreatedDate unset, so those DTO
			// members keep their defaults.
			CreateMap<Customer, Mobile.Data.Dto.HttpRequest.CustomerDto>()
				.ForMember(p => p.BasicScheduleData, opt => opt.Ignore())
				.ForMember(p => p.CreatedDate, opt => opt.Ignore());

			CreateMap<Mobile.Data.Dto.HttpRequest.CustomerResult, CustomersResponse>()
                .ForMember(p => p.Customers, 
                    opt => opt.MapFrom(src => src.Customers));

			// CalendarCulture is converted with ConvertCalendarType, and EndDate is parsed against
			// DateExtension.Dateformats using that same converted calendar, so the parsed date
			// follows the DTO's culture.
			CreateMap<Mobile.Data.Dto.HttpRequest.BasicScheduleDataDto, BasicScheduleData>()
				.ForMember(p => p.CalendarCulture, 
                    opt => opt.MapFrom(
                        src => src.CalendarCulture.ConvertCalendarType()))
                .ForMember(p => p.EndDate, 
                    opt => opt.MapFrom(
                        src => CalendarExtension.Parse(src.EndDate, 
                                     DateExtension.Dateformats,
                                     src.CalendarCulture.ConvertCalendarType())));
                                                
            // The reverse map has no member setup, so schedule fields go back by matching names
            // only.
            CreateMap<BasicScheduleData, Mobile.Data.Dto.HttpRequest.BasicScheduleDataDto>();

            CreateMap<CustomerResponse, Customer>();

            CreateMap<Mobile.Data.Dto.HttpRequest.CustomerResponeDto, CustomerResponse>();                  
		}
	}
}
