/*
 * Three named values, State, Zip and CardholderZip, numbered zero to two by default.
 */
namespace BelviLix.Domain
{
    public enum CanadianLocalizationTypeValue
    {
        State,
        Zip,
        CardholderZip
    }
}
