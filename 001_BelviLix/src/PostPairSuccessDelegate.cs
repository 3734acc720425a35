/*
 * A synchronous callback with no arguments and no result.
 */
namespace BelviLix
{
    public delegate void PostPairSuccessDelegate();
}
