/*
 * Maps a card brand name from the API to CardType after lower-casing it, so "VISA" and "visa" both
 * give Visa; null, empty and unrecognized names give Unknown instead of throwing.
 */
using System;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Mappings
{
	public static class CardTypeConverter
	{
		public static CardType From(string apiValue)
		{
			string cardType = apiValue?.ToLowerInvariant() ?? "";

			switch (cardType)
			{
				case "":
				case "unknown":
					return CardType.Unknown;

				case "amex": return CardType.Amex;
				case "discover": return CardType.Discover;
				case "jcb": return CardType.JCB;
				case "mastercard": return CardType.Mastercard;
				case "visa": return CardType.Visa;
				case "diners": return CardType.Diners;
				case "ebt": return CardType.EBT;
				// Maestro and any unlisted name give Unknown.
				case "maestro":
				default:
					return CardType.Unknown;
			}
		}
	}
}
