/*
 * CurrentKey is a fixed literal, so changing UserType or DotSeparator does not alter it.
 */
namespace BelviLix.Mobile.Data
{
    public class TermsAndConditionsDto
    {
        public const string CurrentKey = "8_dot_7_dot_19_dot_merchant";

        // Terms and Conditions
        private const string UserType = "merchant";
        private const string DotSeparator = "_dot_";
    }

}
