namespace BelviLix.Domain
{
    /// <summary>
    /// Why the sign-in service refused a code.
    /// </summary>
    public enum ServiceErrorTypes
    {
        None,
        CodeMismatch,
        ExpiredCode
    }
}
