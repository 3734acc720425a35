/*
 * Keeps the total-amount screen in step with incoming deep-link parameters: each update sets the
 * displayed amount and enables Next only for a nonzero amount.
 */
using BelviLix.Card.Models;
using BelviLix.Common;
using BelviLix.Domain.Repositories;
using System.Reactive.Linq;

namespace BelviLix
{
    public partial class DeepLinkFastTotalAmountViewModel : TotalAmountViewModel
    {
        readonly IDeepLinkFastKickstarter Kickstarter;

        public override void OnManagedDispose()
        {
            base.OnManagedDispose();
            Kickstarter.OnNewDeepLinkParameters -= Kickstarter_OnNewDeepLinkParameters;
        }

        /// <summary>
        /// Null parameters are ignored; an amount of 0m disables Next, while 12.50m shows that
        /// amount and enables it.
        /// </summary>
        void UpdateAmount(DeepLinkFastParameters p)
        {
            if (p == null) return;
            AmountFormatter.Amount = p.amount_token;
            EnableNextButton(p.amount_token == 0m ? false : true);
        }

        void Kickstarter_OnNewDeepLinkParameters(DeepLinkFastParameters p)
        {
            UpdateAmount(p);
        }
    }
}
