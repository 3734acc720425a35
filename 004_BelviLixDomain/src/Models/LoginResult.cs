/*
 * Lists login outcomes; Failed is zero, so an unset result reads as failure.
 */
namespace BelviLix.Domain.Models
{
    public enum LoginResult
    {
        Failed,
        Success,
        RequiresMFA
    }
}
