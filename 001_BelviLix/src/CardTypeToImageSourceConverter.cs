/*
 * Picks a bundled card logo image for a card type from the domain model. Each listed type maps to
 * its own file and Unknown maps to a generic image. Conversion back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using BelviLix.Domain;

namespace BelviLix
{
    public class CardTypeToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is BelviLix.Domain.CardType cardType)
            {
                // A CardType value with no case here falls through default to the exception below,
                // so a new card type needs its own case.
                switch (cardType)
                {
                    case CardType.Amex:
                        return ImageSource.FromFile("cc_amex.png");
                    case CardType.JCB:
                        return ImageSource.FromFile("cc_jcb.png");
                    case CardType.Visa:
                        return ImageSource.FromFile("cc_visa.png");
                    case CardType.Mastercard:
                        return ImageSource.FromFile("cc_mastercard.png");
                    case CardType.Discover:
                        return ImageSource.FromFile("cc_discover.png");
                    case CardType.Unknown:
                        return ImageSource.FromFile("cc_unknown.png");
                    case CardType.Diners:
                        return ImageSource.FromFile("cc_diners.png");
                    case CardType.EBT:
                        return ImageSource.FromFile("cc_ebt.png");
                    default:
                        break;
                }
            }
            // This is reached both for non-CardType values, including null, and for enum values
            // with no case, although the message only describes the wrong-type case.
            throw new InvalidOperationException("value parameter is not of type " + typeof(BelviLix.Domain.CardType).FullName);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
