using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// The fast link's pairing, made by its module (DeepLinkFastModule) over the app's bond service
    /// and the fast link's kickstarter; it shows the kickstarter's pairing errors.
    /// </summary>
    public partial class DeepLinkFastPairingViewModel4
    {
        public DeepLinkFastPairingViewModel4() : base(DIContainer.Instance.Resolve<IFirstDeviceBondService>())
        {
            Kickstarter = DIContainer.Instance.Resolve<IDeepLinkFastKickstarter>();
            Kickstarter.OnPairingErrorMessage += Kickstarter_OnPairingErrorMessage;
        }
    }
}
