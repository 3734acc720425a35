namespace BelviLix.Common
{
    public class TermsAndConditionsDto
    {
        private const string UserType = "merchant"; // If we eventually support other types, we can make this value dynamic.
        private const string DotSeparator = "_dot_";
        /// <summary>
        /// This evaluates to "8_dot_7_dot_19_dot_merchant", so changing UserType changes the key.
        /// </summary>
        public const string CurrentKey = "8_dot_7_dot_19_dot_" + UserType;
    }
}
