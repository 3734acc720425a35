/*
 * Outcomes of key validation: five error kinds, with the one success listed last.
 */
namespace BelviLix.Domain
{
    public enum ValidateKeyResultType
    {
        ErrorNoKeyInPrincipal,
        ErrorOnDeviceKeyPersist,
        ErrorMemoryKeyPersist,
        ErrorInactiveKey,
        ErrorNoInternetConnection,
        SuccessKeyValid
    }
}
