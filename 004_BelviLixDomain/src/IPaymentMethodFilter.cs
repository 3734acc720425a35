/*
 * Criteria for finding payment methods; TokenType is a string here, unlike the enum in
 * IPaymentMethod.
 */
namespace BelviLix.Domain
{
    public interface IPaymentMethodFilter
    {
        bool IsDeleted { get; set; }

        string CustomerId { get; set; }

        string PaymentMethodId { get; set; }

        string Token { get; set; }

        string TokenType { get; set; }

        string TokenAlias { get; set; }
    }
}
