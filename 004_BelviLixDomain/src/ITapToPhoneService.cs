using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public interface ITapToPhoneService
    {
        /// <summary>
        /// Tells whether the tap-to-phone feature is switched on in this build.
        /// </summary>
        bool MSBuildAssemblyEnabled { get; }

        /// <summary>
        /// True if the Android "not supported" explanation may still be shown.
        /// </summary>
        Task<bool> CanShowAndroidNotSupportedRationaleAsync();

        /// <summary>
        /// Marks that explanation as read so it is not shown again.
        /// </summary>
        Task<bool> SetRationaleReadAsync();

        /// <summary>
        /// Records, for the merchant, that the tap-to-phone explanation is not to be shown again.
        /// </summary>
        Task<bool> SetDoNotShowTapToPhoneAgain(string merchantToken, bool doNotShowAgain);
    }
}
