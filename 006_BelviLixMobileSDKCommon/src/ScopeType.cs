/*
 * Two processing scopes, named like ProcessInScope and ProcessOutOfScope on the request
 * interfaces.
 */
namespace BelviLix.Mobile.SDK.Common
{
    public enum ScopeType
    {
        InScope,
        OutOfScope
    }
}
