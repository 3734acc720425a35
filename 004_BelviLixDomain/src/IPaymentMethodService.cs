/*
 * Async management of a customer's payment methods: list by options, create for a customer,
 * update, and delete by id. Create and update take setAsDefault, which chooses whether the method
 * becomes the default.
 */
using BelviLix.Domain.Models;
using System.Threading.Tasks;
namespace BelviLix.Domain
{
    public interface IPaymentMethodService
    {
        Task<ServiceResult<PaymentMethodsResponse>> GetPaymentMethodsForCustomer(PaymentMethodOptions options);

        /// <summary>
        /// customerId is a string; the interface's own helper converts the args' CustomerId with
        /// ToString before calling this.
        /// </summary>
        Task<ServiceResult<CreatePaymentMethodResponse>> CreatePaymentMethod(PaymentMethod paymentMethod, string customerId, bool setAsDefault);

        Task<ServiceResult<CreatePaymentMethodResponse>> UpdatePaymentMethod(PaymentMethod paymentMethod, bool setAsDefault);

        Task<ServiceResult> DeletePaymentMethod(string paymentMethodId);

        /// <summary>
        /// Adds the method to the customer the arguments name.
        /// </summary>
        Task<ServiceResult<CreatePaymentMethodResponse>> CreateNonVaultOrAddAsync(Args.CreatePaymentMethodArgs args)
            => CreatePaymentMethod(args.PaymentMethod, args.CustomerId.ToString(), args.PaymentMethod.Default);
    }
}
