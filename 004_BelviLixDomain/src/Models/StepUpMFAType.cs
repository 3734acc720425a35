namespace BelviLix.Domain.Models
{
    /// <summary>
    /// The action a step-up check guards; Unknown is the default value 0.
    /// </summary>
    public enum StepUpMFAType
    {
        Unknown,
        Settings,
        CheckRefund,
        // the step-up screen's flows: setting MFA up, or a code asked for
        Setup,
        Prompt
    }
}
