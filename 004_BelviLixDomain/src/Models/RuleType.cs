/*
 * Lists the two schedule rule kinds; Nth is zero and the default.
 */
namespace BelviLix.Domain.Models
{
    public enum RuleType
    {
        Nth,
        On
    }
}
