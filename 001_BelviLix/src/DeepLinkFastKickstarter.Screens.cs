using System;
using BelviLix.Common;
using BelviLix.Domain.Args;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The kickstarter's half the fast link's screens call: the link's parameters.
    /// </summary>
    public partial class DeepLinkFastKickstarter
    {
        /// <summary>The link's parameters with its whole query (amount, redirect URL, transaction fields).</summary>
        public DeepLinkFastParameters DeepLinkFastParameters
        {
            get
            {
                var parameters = DeepLinkParameters;
                parameters.RawQueryParams = _deepLinkArgs.QueryParams;
                // A fast link charges its amount.
                parameters.CommandType = CommandType.CCSale;
                return parameters;
            }
        }

        /// <summary>The reader the link names, and whether the phone is bonded with it already.</summary>
        public UrlSchemeModel UrlSchemeModel => new UrlSchemeModel
        {
            device = new UrlSchemeDevice
            {
                device_id = CurrentDeviceName,
                selectionStage = FirstBondService.IsDeviceBonded(CurrentDeviceName) ? SelectionStage.Bonded : SelectionStage.None
            }
        };

        public event Action<IBaseTransactionArgs> OnManualToCardReader;

        public event Action<IBaseTransactionArgs> OnTransactionFlowToCardReader;

        public bool ShouldSkipTransactions => _deepLinkArgs != null && DeepLinkFastParameters.ShouldSkipTransactions;

        public bool TryToProvideArgs(out IBaseTransactionArgs args)
        {
            args = _deepLinkArgs == null ? null : DeepLinkFastParameters.ToInternalArgs();
            return args != null;
        }

        public async void ShowAlertWithTitle(string title, string message, Action onOk = null)
        {
            await Application.Current.MainPage.DisplayAlert(title, message, "OK");
            onOk?.Invoke();
        }
    }
}
