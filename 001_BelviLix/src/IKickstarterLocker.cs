namespace BelviLix
{
    /// <summary>
    /// Keeps a second kickstart from starting while one is being handled (DeepLinkFastKickstarter).
    /// </summary>
    public interface IKickstarterLocker
    {
        void LockKickstarting();
        void UnlockKickstarting();
    }
}
