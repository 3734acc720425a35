/*
 * Keys the boolean on/off flags kept by the additional-fields settings storage; Unknown comes
 * last.
 */
namespace BelviLix
{
    public enum AdditionalFieldsSettingsType
    {
        Invoice,
        Email,
        PhoneNumber,
        Amount,
        Comment,
        Model,
        PO,
        Serial,
        State,
        Tax,
        FollowUp,
        StreetNumber,
        ZipCode,
        Unknown
    }
}
