/*
 * ISO 4217 numeric currency codes, held as strings so the leading zero in Aud survives.
 */
namespace xCore
{
    public class CurrencyCode
    {

        public const string Usd = "840";
        public const string Cad = "124";
        public const string Aud = "036";
        public const string Eur = "978";
        public const string Gbp = "826";
        public const string Nzd = "554";
    }
}
