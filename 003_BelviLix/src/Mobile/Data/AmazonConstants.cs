/*
 * Shared string keys: one challenge-parameter name, plus the phone number and phone-verified user
 * attribute names.
 */
namespace BelviLix.Mobile.Data
{
    public static class AmazonConstants
    {
        public static string CodeDeliveryDestinationChallengParam = "CODE_DELIVERY_DESTINATION";
        public static string PhoneNumberAttribute = "phone_number";
        public static string PhoneNumberVerifiedAttribute = "phone_number_verified";
    }

}
