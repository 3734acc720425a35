using System;
using BelviLix.Common;
using BelviLix.Mobile.Data.Remote;
using BelviLix.Mobile.SDK.Common;

namespace BelviLix
{
    /// <summary>
    /// The kickstarter's half DeepLinkFastApp drives: the checked link's kick and its results, and
    /// the app it then runs for.
    /// </summary>
    public partial class DeepLinkFastKickstarter
    {
        public IApp _iApp;

        public bool IsPerformingDeepLinkFastIKickstarter { get; set; }

        public DeepLinkFast.ErrorParametrsValidator.ValideDeepLinkFastResult _DeepLinkFastResultIKickstarter { get; set; }

        public KickstarterResults _KickstarterResults { get; private set; } = new KickstarterResults();

        public KickstarterResults.Results _DeepLinkFastHashGatewayServiceResult { get; private set; }

        public Exception _DeepLinkFastHashGatewayServiceResultException { get; private set; }

        public IDeepLinkFastKickstarter InstanceIKickstarter { get; private set; }

        public Action<string> LogMetric { private get; set; }

        /// <summary>
        /// Starts performing the link set as DeepLinkArgs: its gateway key becomes the key the
        /// app's transactions run under (the SDK's, as the app runs with no sign-in), and the
        /// screens listening hear its parameters. A link that can't be read into parameters fails
        /// the kick, with why.
        /// </summary>
        public KickstarterResults.Results Kick()
        {
            _KickstarterResults = new KickstarterResults();
            _DeepLinkFastHashGatewayServiceResultException = null;
            try
            {
                var parameters = DeepLinkFastParameters;
                IsPerformingDeepLinkFastIKickstarter = true;
                InstanceIKickstarter = this;
                LogMetric?.Invoke("DeepLinkFastKickstarter: kick " + parameters.BluetoothName);
                SDKConfiguration.Instance.SetPrincipal(parameters.ApiKey);
                newDeepLinkParameters?.Invoke(parameters);
                _DeepLinkFastHashGatewayServiceResult = KickstarterResults.Results.Success;
                return KickstarterResults.Results.Success;
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                _KickstarterResults.ErrorExplainingMessage = e.Message;
                _DeepLinkFastHashGatewayServiceResultException = e;
                _DeepLinkFastHashGatewayServiceResult = KickstarterResults.Results.Error;
                return KickstarterResults.Results.Error;
            }
        }
    }
}
