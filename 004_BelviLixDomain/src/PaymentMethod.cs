using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain
{
    /// <summary>
    /// Model that represents a BelviLix RT PaymentMethod object.
    /// <para>For more details, refer to CalleTix RT documentation.</para>
    /// </summary> 
    /// <remarks>
    /// The BelviLix API will create a temporarily payment method when this model is used for purposes of creating a transaction,
    /// where the <see cref="Revision"/> value of said object will be <value>0</value>. This temporary payment method cannot be referenced to later
    /// or be saved by the recurring service.
    /// </remarks>

    public partial class PaymentMethod : IPaymentMethod
    {
        public string PaymentMethodId { get; set; }
        public int Revision { get; set; }
        public string Token { get; set; }
        public TokenType TokenType { get; set; }
        public string TokenAlias { get; set; }
        public string Exp { get; set; }
        public string Issuer { get; set; }
        public string Name { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public string CreatedDate { get; set; }
        public string MaskedNumber { get; set; }
        public CardType CardType { get; set; }

        /// <summary>
        /// Maps a REST payment method DTO to the domain model. Card type and expiry are set only
        /// for "CC" tokens.
        /// </summary>
        public static PaymentMethod GetRESTModel(PaymentMethodDto restModel)
        {
            var model = new PaymentMethod();

            // The match on token type is case-sensitive. Any other value leaves TokenType and
            // CardType at their defaults and skips Exp.
            switch (restModel.TokenType)
            {
                case "CC":
                    model.TokenType = TokenType.CC;
                    model.CardType = Mappings.CardTypeConverter.From(restModel.CardType);
                    model.Exp = restModel.Exp;
                    break;
                case "Check":
                    // Checks carry no card brand, so CardType is forced to Unknown.
                    model.CardType = CardType.Unknown;
                    model.TokenType = TokenType.Check;
                    break;
            }

            model.Name = restModel.Name;
            model.MaskedNumber = restModel.MaskedNumber;
            model.CreatedDate = restModel.CreatedDate;
            model.Issuer = restModel.Issuer;
            model.PaymentMethodId = restModel.PaymentMethodId;
            model.Revision = restModel.Revision;
            model.Street = restModel.Street;
            model.Token = restModel.Token;
            model.TokenAlias = restModel.TokenAlias;
            model.Zip = restModel.Zip;

            return model;
        }

        /// <summary>
        /// Builds a DTO holding only the editable fields plus the id and revision. Token, issuer,
        /// masked number and card type are left unset.
        /// </summary>
        public static PaymentMethodDto SetPaymentMethodForUpdate(PaymentMethod paymentMethod)
        {
            var restModel = new PaymentMethodDto();

            // Revision is copied through unchanged with the id so the update is sent against the
            // same revision that was read.
            restModel.Revision = paymentMethod.Revision;
            restModel.PaymentMethodId = paymentMethod.PaymentMethodId;
            restModel.Name = paymentMethod.Name;
            restModel.Street = paymentMethod.Street;
            restModel.Zip = paymentMethod.Zip;
            restModel.Exp = paymentMethod.Exp;
            restModel.TokenAlias = paymentMethod.TokenAlias;

            return restModel;
        }
    }
}
