/*
 * Converts between domain models and DTOs or service responses for payment methods, customers and
 * transactions. The same creation DTOs map either to ordinary transactions through Map or to
 * deep-link transaction types through MapDeepLink, so the caller picks the variant by method name,
 * not by argument type.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;
using System.Collections.Generic;

namespace BelviLix.Domain
{
    public interface IMapper
    {
        PaymentMethodDto SetPaymentMethodForUpdate(PaymentMethod paymentMethod);
        PaymentMethod Map(IPaymentMethodDto source);


        IEnumerable<Customer> Map(IEnumerable<CustomerDto> dataCustomers);

        TransactionBase Map(CreateTransactionDto source);
        GiftBalanceTransaction Map(CreateGIftBalanceTransactionDto giftBalanceDto);
        TapToPhoneTransaction Map(TapToPhoneTransactionDto source);


        CustomerDto Map(Customer source);
        Customer Map(CustomerResponse source);
        CustomerResponse Map(CustomerResponseDto source);


        DeepLinkTransaction MapDeepLink(CreateTransactionDto source);
        DeepLinkGiftBalanceTransaction MapDeepLink(CreateGIftBalanceTransactionDto createGIftBalanceTransactionDto);
    }
}
