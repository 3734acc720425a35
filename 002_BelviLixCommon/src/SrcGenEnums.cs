/*
 * Three enums for additional fields, CVM results and card errors, each numbered from zero.
 */
namespace BelviLix.Common;

public enum AdditionalFieldsSettingsType
{
    Invoice,
    Email,
    PhoneNumber
}
public enum CVMResult
{
    NoCVM,
    Signature
}

public enum CardError
{
    Unrecognized,
    Ambiguous,
    Unknown
}
