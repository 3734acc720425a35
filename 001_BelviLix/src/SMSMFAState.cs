/*
 * Three steps: VerifyPhoneNumber, ConfirmCode, VerifiedPhoneNumber; VerifyPhoneNumber is the
 * default zero value.
 */
namespace BelviLix
{
    public enum SMSMFAState
    {
        VerifyPhoneNumber,
        ConfirmCode,
        VerifiedPhoneNumber
    }
}
