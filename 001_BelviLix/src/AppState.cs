using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// What the newer keyed flow reads of the running app: charge or refund, the key in use and the merchant's
    /// receipt defaults.
    /// </summary>
    public class AppState
    {
        /// <summary>
        /// True while new transactions add money (a charge), false for a refund.
        /// </summary>
        public bool IsAdd { get; set; } = true;

        private static PrincipalSimple SelectedPrincipal => DIContainer.Instance.Resolve<IPrincipalService>().GetSelectedPrincipal();

        /// <summary>
        /// The MID of the selected key's merchant.
        /// </summary>
        public string ConnectedMerchantId => SelectedPrincipal?.MID;

        /// <summary>
        /// A key is selected to run transactions with.
        /// </summary>
        public bool IsOperationsTokenValid => !string.IsNullOrEmpty(SelectedPrincipal?.Key);

        public MerchantSettings DefaultMerchantSettings { get; } = new MerchantSettings();
    }

    /// <summary>
    /// The merchant's defaults for sending the result of a transaction to the customer.
    /// </summary>
    public class MerchantSettings
    {
        public bool? DefaultSendResultViaEmail { get; set; }
        public bool? DefaultSendResultViaBillingPhoneNumber { get; set; }
    }

    /// <summary>
    /// A transaction run on a POS terminal, which belongs to the merchant it was run for.
    /// </summary>
    public interface IPOSTransaction
    {
        string MerchantID { get; }
    }
}
