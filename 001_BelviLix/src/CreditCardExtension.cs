/*
 * Builds display text for a payment method: the optional token alias and a space, then the
 * characters after the last 'x' in the masked number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelviLix.Domain;
namespace BelviLix
{
    public static class CreditCardExtension
    {
        public static string GetPaymentMethodText(this PaymentMethod paymentMethod)
        {
			string prefix = "";
            if (!string.IsNullOrEmpty(paymentMethod.TokenAlias)) {
                prefix += paymentMethod.TokenAlias + " ";
			}
			prefix = prefix + GetLastDigitCardNumber(paymentMethod.MaskedNumber);
			return prefix;
        }

		public static string GetLastDigitCardNumber(this string maskedNumber)
		{
			if (!string.IsNullOrWhiteSpace(maskedNumber))
			{
				// With no 'x' the index is -1, so nothing is skipped and the whole string is
				// returned.
				int indexOfMask = maskedNumber.LastIndexOf('x');
                int indexForLast4Digit = indexOfMask + 1;
                List<char> cardLast4DigitNumberAsArray = maskedNumber?.Skip(indexForLast4Digit).ToList();
                return string.Join("", cardLast4DigitNumberAsArray);
			}
			return string.Empty;
		}
    }
}
