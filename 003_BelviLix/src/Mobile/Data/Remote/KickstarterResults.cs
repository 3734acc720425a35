namespace BelviLix.Mobile.Data.Remote
{
    /// <summary>
    /// How the fast deep link's kickstart went (IDeepLinkFastKickstarter.Kick): its result and, when
    /// it failed, why.
    /// </summary>
    public class KickstarterResults
    {
        public enum Results
        {
            Success,
            Error
        }

        public string ErrorExplainingMessage { get; set; }
    }
}
