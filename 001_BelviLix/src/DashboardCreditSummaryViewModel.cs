/*
 * Turns dashboard transactions into chart slices of credit totals for each card brand. The
 * constructor computes the slices once, and CreditItems is then replaced through SetProperty. A
 * credit is any transaction whose Credit value is negative.
 */
using System.Collections.Generic;
using System.Linq;
using BelviLix.Domain;
using Xamarin.Forms;

namespace BelviLix
{
    public class DashboardCreditSummaryViewModel : BaseViewModel
    {
        private List<ChartItem> _creditItems;

        public DashboardCreditSummaryViewModel(List<DashboardTransaction> transaction)
        {
            CreditItems = new List<ChartItem>();
            CalculateSalesTransaction(transaction);
        }

        public List<ChartItem> CreditItems
        {
            get => _creditItems;
            set => SetProperty(ref _creditItems, value);
        }

        private void CalculateSalesTransaction(List<DashboardTransaction> transaction)
        {
            // A null list, or one with no negative Credit, goes to the zero-value item instead.
            if (transaction != null && transaction.Any(e => e.Credit < 0))
            {
                var mainCards = new List<CardType>() { CardType.Visa, CardType.Mastercard, CardType.Amex, CardType.Discover };
                // This is a deferred query, so each Sum below filters it again. Abs makes the
                // slice sizes positive: Visa credits of -20 and -5 give 25.
                var credits = transaction.Where(e => e.Credit < 0);
                var visaAmount = credits.Where(e => e.CardType == CardType.Visa).Sum(p => System.Math.Abs(p.Credit));
                var masterCardAmount = credits.Where(e => e.CardType == CardType.Mastercard).Sum(p => System.Math.Abs(p.Credit));
                var amexAmount = credits.Where(e => e.CardType == CardType.Amex).Sum(p => System.Math.Abs(p.Credit));
                var discoverAmount = credits.Where(e => e.CardType == CardType.Discover).Sum(p => System.Math.Abs(p.Credit));
                // Card types outside the four main brands all go into one Other bucket.
                var otherAmount = credits.Where(e => !mainCards.Contains(e.CardType)).Sum(p => System.Math.Abs(p.Credit));
                var totalAmount = visaAmount + masterCardAmount + amexAmount + discoverAmount + otherAmount;

                List<ChartItem> items = new List<ChartItem>();

                // Brands with a zero total are skipped so the chart has no empty slices. The order
                // of the Adds sets the slice order: Visa, Mastercard, Amex, Discover, Other.
                if (visaAmount > 0)
                    items.Add(new ChartItem(CardType.Visa.ToString(), visaAmount));

                if (masterCardAmount > 0)
                    items.Add(new ChartItem(CardType.Mastercard.ToString(), masterCardAmount));

                if (amexAmount > 0)
                    items.Add(new ChartItem(CardType.Amex.ToString(), amexAmount));

                if (discoverAmount > 0)
                    items.Add(new ChartItem(CardType.Discover.ToString(), discoverAmount));

                if (otherAmount > 0)
                    items.Add(new ChartItem("Other", otherAmount));

                // The two purple shades go to the ChartItem helper together with the list.
                CreditItems = ChartItem.AddColorsToChartItems(items, Colors.DarkDefaultPurple, Colors.DefaultPurple);
            }
            else
            {
                CreditItems = ChartItem.GenerateZeroValueItem();
            }
        }
    }
}
