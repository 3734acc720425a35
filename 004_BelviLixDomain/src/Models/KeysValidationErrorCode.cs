/*
 * Key validation error codes: NoError, Unknown and GeneralError are 0 to 2, and NoKeys is 4.
 */
namespace BelviLix.Domain.Models
{
    public enum KeysValidationErrorCode
    {
        // Common
        NoError,
        Unknown,
        GeneralError,

        // Custom
        NoKeys = 4
    }
}
