namespace BelviLix
{
    /// <summary>
    /// True when the bound authenticator-app step is the one named by the converter parameter (IsState).
    /// </summary>
    public partial class SoftwareMFAStateConverter : IsState
    {
    }

    /// <summary>
    /// True when the bound phone-number step is the one named by the converter parameter (IsState).
    /// </summary>
    public partial class SMSMFAStateConverter : IsState
    {
    }
}
