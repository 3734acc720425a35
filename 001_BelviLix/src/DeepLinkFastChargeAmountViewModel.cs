/*
 * Deep-link fast charge-amount screen, inheriting everything unchanged from ChargeAmountViewModel.
 */
using BelviLix.Common;
using BelviLix.Card.Models;


namespace BelviLix
{
    public class DeepLinkFastChargeAmountViewModel : ChargeAmountViewModel
    {
    }
}
