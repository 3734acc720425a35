using BelviLix.Domain;

namespace BelviLix
{
    /// <summary>
    /// The settings AdditionalInfoSharedViewModel.RefreshSettings loads: the merchant's portal flags and whether
    /// the invoice field may be edited.
    /// </summary>
    public partial class AdditionalInfoSharedViewModel
    {
        private GalnelorPortalFlagsRecordData merchantFlags;

        private bool _invoiceRequired;

        /// <summary>
        /// The invoice always shows; the e-mail and phone fields show while a receipt is to go there.
        /// </summary>
        public bool InvoiceVisible => true;
        public bool ReceiptEmailAddressVisible => ShouldSendEmailReceipt;
        public bool BillingPhoneNumberVisible => ShouldSendSMSReceipt;

        /// <summary>
        /// Tells the form the settings its labels and the invoice state depend on were loaded again.
        /// </summary>
        private void refreshDependentProtectedSettings(LoadTransactionCustomLabelsData customLabels)
        {
            OnPropertyChanged(nameof(InvoiceRequired));
            OnPropertyChanged(nameof(InvoiceLabel));
        }
    }

    /// <summary>
    /// Sets a backing field without raising a change notice.
    /// </summary>
    public static class PropertyChange
    {
        public static void SetInitialValue<T>(ref T field, System.Func<T> valueProducer) => field = valueProducer();
    }
}
