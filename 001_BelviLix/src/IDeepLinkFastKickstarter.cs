using System;
using BelviLix.Common;
using BelviLix.Mobile.Data.Remote;

namespace BelviLix
{
    /// <summary>
    /// Starts the fast deep link's flow (DeepLinkFastKickstarter): checks the link, connects the card
    /// reader it names, and tells the screens each new set of link parameters.
    /// </summary>
    public interface IDeepLinkFastKickstarter
    {
        event Action<DeepLinkFastParameters> OnNewDeepLinkParameters;

        // What DeepLinkFastApp hands over and reads back: the link, its check, the kick's results.
        DeepLinkFastParseResult DeepLinkArgs { set; }
        bool IsPerformingDeepLinkFastIKickstarter { get; set; }
        DeepLinkFast.ErrorParametrsValidator.ValideDeepLinkFastResult _DeepLinkFastResultIKickstarter { get; set; }
        KickstarterResults _KickstarterResults { get; }
        KickstarterResults.Results _DeepLinkFastHashGatewayServiceResult { get; }
        Exception _DeepLinkFastHashGatewayServiceResultException { get; }
        IDeepLinkFastKickstarter InstanceIKickstarter { get; }
        Action<string> LogMetric { set; }
        KickstarterResults.Results Kick();

        // What the fast link's screens read and hear.
        DeepLinkFastParameters DeepLinkFastParameters { get; }
        UrlSchemeModel UrlSchemeModel { get; }
        event Action<string> OnPairingErrorMessage;
        void ShowAlertWithTitle(string title, string message, Action onOk = null);
        // The manual form and the flow hand the link's transaction to the card reader.
        event Action<BelviLix.Domain.Args.IBaseTransactionArgs> OnManualToCardReader;
        event Action<BelviLix.Domain.Args.IBaseTransactionArgs> OnTransactionFlowToCardReader;

        // The fast swipe screen: it listens for the kickstart's steps, starts the kickstart, and
        // counts back the transactions the link started.
        void ListenForMessages(KickstartCallbackFast callbacks);
        System.Threading.Tasks.Task RemoveListeners();
        System.Threading.Tasks.Task BeginKickstart();
        System.Threading.Tasks.Task DecrementTransactionCount(int byAmount);
        System.Threading.Tasks.Task<bool> AllTransactionsCompleted_AlsoCallJustBefore();
        System.Threading.Tasks.Task DisposeAsync();
    }
}
