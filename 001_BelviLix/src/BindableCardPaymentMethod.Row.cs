using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class BindableCardPaymentMethod
    {
        Color _ellipsisIconColor;

        /// <summary>
        /// The row's expanded state is IsOpen.
        /// </summary>
        public bool IsExpanded
        {
            get => IsOpen;
            set => IsOpen = value;
        }

        /// <summary>
        /// A new card once it is valid; a stored one once a field differs from the card.
        /// </summary>
        public bool IsDataChanged => IsNew
            ? IsPaymentMethodValid()
            : new[] { (PaymentName, originPaymentMethod?.TokenAlias), (CardholderName, originPaymentMethod?.Name), (Address, originPaymentMethod?.Street), (Postcode, originPaymentMethod?.Zip) }
                .Any(pair => (pair.Item1 ?? string.Empty) != (pair.Item2 ?? string.Empty));

        public Color EllipsisIconColor
        {
            get => _ellipsisIconColor;
            set => SetProperty(ref _ellipsisIconColor, value);
        }
    }
}
