using BelviLix.Domain.Args;

namespace BelviLix
{
    /// <summary>
    /// The advanced options of a deep-link transaction, prefilled from the link's arguments.
    /// </summary>
    public class DeepLinkAdvancedOptionsViewModel : AdvancedOptionsViewModel
    {
        public DeepLinkAdvancedOptionsViewModel(IDeepLinkCardNumberTransactionArgs args)
            : base(new TransactionDetailsViewModel(), null, null, new CustomFieldsViewModel(), null, null, args)
        {
        }
    }
}
