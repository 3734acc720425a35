/*
 * Lists how a convenience fee is expressed; Unknown is the zero default.
 */
namespace BelviLix.Domain.Models
{
    public enum ConvenienceFeeType
    {
        Unknown,
        Percentage,
        FlatAmount
    }
}
