namespace BelviLix.Domain.Models
{
    /// <summary>
    /// The challenge a log-in waits on before it completes.
    /// </summary>
    public enum ChallengeTypes
    {
        None,
        SMS_MFA,
        EMAIL_MFA
    }
}
