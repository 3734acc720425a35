/*
 * Contract for a saved payment method: its id, integer revision, token and token type, card brand,
 * alias, expiry, issuer, masked number, holder name and address details.
 */
using BelviLix.Domain.Models;
namespace BelviLix.Domain
{
    public interface IPaymentMethod
    {
        string PaymentMethodId { get; set; }

        int Revision { get; set; }

        string Token { get; set; }

        /// <summary>
        /// Separates card (CC) tokens from check tokens.
        /// </summary>
        TokenType TokenType { get; set; }

        CardType CardType { get; set; }

        string TokenAlias { get; set; }

        string Exp { get; set; }

        string Issuer { get; set; }

        string MaskedNumber { get; set; }

        string Name { get; set; }

        string Street { get; set; }

        string Zip { get; set; }

        string CreatedDate { get; set; }
    }
}
