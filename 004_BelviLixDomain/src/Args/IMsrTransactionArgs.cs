/*
 * Carries a magnetic-stripe read as one string plus a chip-present flag.
 */
using BelviLix.Mobile.Data.Dto;

namespace BelviLix.Domain.Args
{
    public interface IMsrTransactionArgs
    {
        string xMagstripeArgument { get; set; }
        bool ICCPresent { get; set; }
    }
}
