namespace BelviLix
{
    /// <summary>
    /// The amount shown on the deep-link result and signature screens.
    /// </summary>
    public class DeepLinkChargeAmountViewModel : ChargeAmountViewModel
    {
    }
}
