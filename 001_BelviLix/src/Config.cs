using Autofac;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// The signed-in merchant, as the tap-to-phone settings are kept for it: its selected key.
    /// </summary>
    public class Config
    {
        public static Config Current { get; } = new Config();

        public string MerchantToken => DIContainer.Instance.Resolve<IPrincipalService>().GetSelectedPrincipal()?.Key;
    }

    /// <summary>
    /// The apps installed on the device that can be opened.
    /// </summary>
    public interface IInstalledApps
    {
        IList<string> GetLaunchableApps();
    }
}
