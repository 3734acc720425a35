/*
 * Shared string constants: single-letter transaction result codes, an error status word, a stored
 * yes value, and card brand names with an unknown fallback.
 */
namespace BelviLix.Data
{
    public static class Constants
    {
        /// <summary>
        /// One-letter uppercase codes, so an exact string comparison of "a" against xResultApproved
        /// does not match.
        /// </summary>
        public const string xResultError = "E";
        public const string xResultApproved = "A";
        public const string xResultDeclined = "D";
        public const string xStatusError = "Error";
        /// <summary>
        /// A yes kept in storage.
        /// </summary>
        public const string YES = "YES";
        /// <summary>
        /// Every brand name is lowercase, so an exact comparison needs the other value lowercased
        /// first.
        /// </summary>
        public const string CardVisa_Lowercase = "visa";
        public const string CardMaestro_Lowercase = "maestro";
        public const string CardAmex_Lowercase = "amex";
        public const string CardJCB_Lowercase = "jcb";
        public const string CardMastercard_Lowercase = "mastercard";
        public const string CardDiscover_Lowercase = "discover";
        public const string CardDiners_Lowercase = "diners";
        public const string CardEbt_Lowercase = "ebt";
        public const string Unknown_Lowercase = "unknown";
    }
}
