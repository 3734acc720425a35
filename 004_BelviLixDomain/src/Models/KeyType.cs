/*
 * Lists key kinds; Standard is zero and therefore the default.
 */
namespace BelviLix.Domain.Models
{
    public enum KeyType
    {
        Standard,
        IFields,
        Sso
    }
}
