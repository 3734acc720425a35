/*
 * Turns a list of dashboard transactions into chart slices that total the positive sale amounts
 * per card brand. The constructor first sets SaleItems to an empty list and then replaces it with
 * the computed result through SetProperty. Visa, Discover, Mastercard and Amex each get their own
 * slice, and every other card type is merged into one slice labelled Other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    public class DashboardSalesSummaryViewModel : BaseViewModel
    {
        private List<ChartItem> _saleItems;

        public DashboardSalesSummaryViewModel(List<DashboardTransaction> transaction)
        {
            SaleItems = new List<ChartItem>();
            CalculateSalesTransaction(transaction);
        }

        public List<ChartItem> SaleItems
        {
            get => _saleItems;
            set => SetProperty(ref _saleItems, value);
        }
        
        private void CalculateSalesTransaction(List<DashboardTransaction> transaction)
        {
            // Credits play no part here, because only transactions with a positive Sale are
            // counted. With a null list or no positive sales, the chart gets the zero-value
            // placeholder instead.
            if (transaction != null && transaction.Any(e => e.Sale > 0))
            {
                List<CardType> mainCards = new List<CardType>
                {
                    CardType.Visa, CardType.Discover, CardType.Mastercard, CardType.Amex
                };
                
                // Each per-brand sum below sees only these positive sales; for example, Visa sales
                // of 20 and 30 plus a Visa refund give a Visa slice of 50.
                var onlySaleTransactions = transaction.Where(e => e.Sale > 0);
                
                double vizaTransaction = onlySaleTransactions.Where(e => e.CardType == CardType.Visa).Sum(p => p.Sale);
                double decoverTransaction = onlySaleTransactions.Where(e => e.CardType == CardType.Discover).Sum(p => p.Sale);
                double mastercardTransaction = onlySaleTransactions.Where(e => e.CardType == CardType.Mastercard).Sum(p => p.Sale);
                double amexTransaction = onlySaleTransactions.Where(e => e.CardType == CardType.Amex).Sum(p => p.Sale);
                // Any card type outside the four main brands is summed here, so no positive sale
                // is left out of the chart.
                double others = onlySaleTransactions.Where(e => !mainCards.Contains(e.CardType)).Sum(p => p.Sale);
                double total = vizaTransaction + decoverTransaction + mastercardTransaction + amexTransaction + others;
                
                List<ChartItem> result = new List<ChartItem>();
                
                // A brand with no sales gets no slice, so the chart has between one and five
                // entries, always in the order Visa, Discover, Mastercard, Amex, Other.
                if (vizaTransaction > 0)
                {
                    result.Add(new ChartItem(CardType.Visa.ToString(), vizaTransaction));
                }

                if (decoverTransaction > 0)
                {
                    result.Add(new ChartItem(CardType.Discover.ToString(), decoverTransaction));
                }

                if (mastercardTransaction > 0)
                {
                    result.Add(new ChartItem(CardType.Mastercard.ToString(), mastercardTransaction));
                }

                if (amexTransaction > 0)
                {
                    result.Add(new ChartItem(CardType.Amex.ToString(), amexTransaction));
                }

                if (others > 0)
                {
                    result.Add(new ChartItem("Other", others));
                }
                
                // The shared helper assigns the slice colors using the two red shades given here.
                SaleItems = ChartItem.AddColorsToChartItems(result, Colors.DarkDefaultRed, Colors.DefaultRed);
            }
            else
            {
                SaleItems = ChartItem.GenerateZeroValueItem();
            }
        }
    }
}
