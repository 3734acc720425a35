/*
 * AutoMapper profile that unwraps single-value wrapper types into their plain values, so DTO
 * members holding xDate or SingleValueType<T> map onto DateTime, string, double, int, float or
 * byte targets.
 */
using AutoMapper;
using BelviLix.Mobile.Data.Model;

namespace BelviLix.Mobile.Data.Mapping
{
    public class DtoProfile : Profile
    {
        public DtoProfile()
        {
            // Each target is built from the wrapper's Value alone; no other member is read.
            this.CreateMap<xDate, System.DateTime>().ConstructUsing(src => src.Value);
            this.CreateMap<SingleValueType<System.DateTime>, System.DateTime>().ConstructUsing(src => src.Value);
            this.CreateMap<SingleValueType<string>, string>().ConstructUsing(src => src.Value);
            this.CreateMap<SingleValueType<double>, double>().ConstructUsing(src => src.Value);
            this.CreateMap<SingleValueType<int>, int>().ConstructUsing(src => src.Value);
            this.CreateMap<SingleValueType<float>, float>().ConstructUsing(src => src.Value);
            this.CreateMap<SingleValueType<byte>, byte>().ConstructUsing(src => src.Value);
        }
    }
}
