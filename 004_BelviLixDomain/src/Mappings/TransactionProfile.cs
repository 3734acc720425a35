/*
 * Configures AutoMapper conversions from incoming transaction DTOs, whose members carry an x
 * prefix, into domain transaction objects. One shared set of member rules is applied to the base
 * DTO-to-domain map. The Transaction and GiftBalanceTransaction maps inherit those rules through
 * IncludeBase, while the DeepLinkTransaction map gets them by a direct call. A
 * CleanString-to-string conversion lets members of that type map onto string destinations.
 */
using AutoMapper;
using BelviLix.Common;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Model;

namespace BelviLix.Domain.Mappings
{
    public class TransactionProfile : Profile
    {
        public TransactionProfile()
        {
            IMappingExpression<CreateTransactionDtoBase, TransactionBase> map = CreateMap<CreateTransactionDtoBase, TransactionBase>();
            RegisterCommonTransactionMapping(map);

            // IncludeBase makes this derived pair reuse every member rule configured on the base
            // map, so only differences need listing.
            CreateMap<CreateTransactionDto, Transaction>().IncludeBase<CreateTransactionDtoBase, TransactionBase>();
            // On top of the inherited rules, the gift balance map fills Balance from the
            // remaining-balance field.
            CreateMap<CreateGIftBalanceTransactionDto, GiftBalanceTransaction>().IncludeBase<CreateTransactionDtoBase, TransactionBase>().ForMember(c => c.Balance, opt => opt.MapFrom(src => src.xRemainingBalance));
            // This map does not include the base map, so it needs the shared rules applied
            // directly. Without that call its x-prefixed source names would not match the
            // destination names.
            IMappingExpression<CreateTransactionDto, DeepLinkTransaction> dLink = CreateMap<CreateTransactionDto, DeepLinkTransaction>();
            RegisterCommonTransactionMapping(dLink);
            CreateMap<CleanString, string>().ConstructUsing(v => v.Value);
        }

        /// <summary>
        /// The constraints let the same member lambdas compile for any DTO and domain pair derived
        /// from the two base types.
        /// </summary>
        private void RegisterCommonTransactionMapping<TDto, TDomain>(IMappingExpression<TDto, TDomain> map) where TDto : CreateTransactionDtoBase where TDomain : TransactionBase
        {
            // Each pairing is explicit because source names differ from destination names by the x
            // prefix and often by wording. The expiration value is built through
            // ExpirationDate.Create rather than copied.
            map.ForMember(c => c.Result, opt => opt.MapFrom(src => src.xResult))
                .ForMember(c => c.Status, opt => opt.MapFrom(src => src.xStatus))
                .ForMember(c => c.Error, opt => opt.MapFrom(src => src.xError))
                .ForMember(c => c.ErrorCode, opt => opt.MapFrom(src => src.xErrorCode))
                .ForMember(c => c.ReferenceNumber, opt => opt.MapFrom(src => src.xRefNum))
                .ForMember(c => c.Date, opt => opt.MapFrom(src => src.xDate.Value))
                .ForMember(c => c.AuthenticationCode, opt => opt.MapFrom(src => src.xAuthCode))
                .ForMember(c => c.Batch, opt => opt.MapFrom(src => src.xBatch))
                .ForMember(c => c.AvsResultCode, opt => opt.MapFrom(src => src.xAvsResultCode.Value))
                .ForMember(c => c.AvsResult, opt => opt.MapFrom(src => src.xAvsResult))
                .ForMember(c => c.ExpirationDate, opt => opt.MapFrom(src => ExpirationDate.Create(src.xExp)))
                .ForMember(c => c.CvvResultCode, opt => opt.MapFrom(src => src.xCvvResultCode))
                .ForMember(c => c.CVVResult, opt => opt.MapFrom(src => src.xCvvResult))
                .ForMember(c => c.Token, opt => opt.MapFrom(src => src.xToken))
                .ForMember(c => c.MaskedCardNumber, opt => opt.MapFrom(src => src.xMaskedCardNumber))
                .ForMember(c => c.CardType, opt => opt.MapFrom(src => src.xCardType))
                .ForMember(c => c.AuthorizedAmount, opt => opt.MapFrom(src => src.xAuthAmount))
                .ForMember(c => c.AccountNumber, opt => opt.MapFrom(src => src.xAccountNumber))
                .ForMember(c => c.Invoice, opt => opt.MapFrom(src => src.xInvoice))
                .ForMember(c => c.Name, opt => opt.MapFrom(src => src.xName))
                .ForMember(c => c.Currency, opt => opt.MapFrom(src => src.xCurrency))
                .ForMember(c => c.EntryMethod, opt => opt.MapFrom(src => src.xEntryMethod))
                .ForMember(c => c.RefNumCurrent, opt => opt.MapFrom(src => src.xRefNumCurrent));
        }
    }
}
