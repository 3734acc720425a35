namespace BelviLix.Common
{
    /// <summary>
    /// The platform's side of tap to phone: the store page of the tap-to-phone app.
    /// </summary>
    public interface ITapToPhonePlatformService
    {
        void OpenPlayStore();
    }
}
