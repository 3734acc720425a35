/*
 * Builds the columns of a per-card-brand summary table from a list of batches, as five parallel
 * collections: card labels, totals, sales, credits and voids. Assigning OriginBatches runs
 * CalculateSummaryBreakDown. That method clears every column and adds a header row to each. It
 * then adds one row per brand (Amex, Discover, Mastercard, Visa, in that order) that has
 * transactions in any batch, and ends each column with a footer of batch-wide sums. Row i means
 * the same thing in every column, except that the void column holds only its header when voids are
 * hidden.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using CardType = BelviLix.Domain.CardType;

namespace BelviLix
{
    public class BreakdownByCardViewModel : BaseViewModel
    {
        /// <summary>
        /// The batches being summarized. Replacing the list through the property rebuilds every
        /// column.
        /// </summary>
        private List<Batch> _originBatches;
        /// <summary>
        /// Label column: an untitled header, one card row per brand shown, then a "Total" footer
        /// label.
        /// </summary>
        private ObservableCollectionFast<BindableSummaryBreakdowItem> _cardsType;
        private ObservableCollectionFast<BindableSummaryBreakdowItem> _totalData;
        private ObservableCollectionFast<BindableSummaryBreakdowItem> _saleData;
        private ObservableCollectionFast<BindableSummaryBreakdowItem> _creditData;
        private ObservableCollectionFast<BindableSummaryBreakdowItem> _voidData;
        /// <summary>
        /// Read only while the columns are rebuilt. Changing it later does not refill VoidData
        /// until OriginBatches changes again.
        /// </summary>
        private bool _isVoidDataVisible;

        public BreakdownByCardViewModel(List<Batch> batches,bool isVoidVisible)
        {
            // The collections must exist before OriginBatches is assigned below, because that
            // assignment clears and fills them at once.
            CardsType = new ObservableCollectionFast<BindableSummaryBreakdowItem>();
            TotalData = new ObservableCollectionFast<BindableSummaryBreakdowItem>();
            SaleData = new ObservableCollectionFast<BindableSummaryBreakdowItem>();
            CreditData = new ObservableCollectionFast<BindableSummaryBreakdowItem>();
            VoidData = new ObservableCollectionFast<BindableSummaryBreakdowItem>();
            // Set before OriginBatches so that the first rebuild already knows whether to fill the
            // void column.
            IsVoidDataVisible = isVoidVisible;
            OriginBatches = batches;
        }

        public List<Batch> OriginBatches
        {
            get => _originBatches;
            set
            {
                // Rebuilds only when SetProperty reports a change. HasBatches is notified in
                // either case.
                if (SetProperty(ref _originBatches, value))
                {
                    CalculateSummaryBreakDown();
                }
                RaisePropertyChanged(nameof(HasBatches));
            }

        }

        public bool HasBatches
        {
            // False for both a null list and an empty one.
            get => OriginBatches != null && OriginBatches.Any();
        }

        public ObservableCollectionFast<BindableSummaryBreakdowItem> CardsType
        {
            get => _cardsType;
            set => SetProperty(ref _cardsType, value);
        }

        public ObservableCollectionFast<BindableSummaryBreakdowItem> TotalData
        {
            get => _totalData;
            set => SetProperty(ref _totalData, value);
        }

        public ObservableCollectionFast<BindableSummaryBreakdowItem> SaleData
        {
            get => _saleData;
            set => SetProperty(ref _saleData, value);
        }

        public ObservableCollectionFast<BindableSummaryBreakdowItem> CreditData
        {
            get => _creditData;
            set => SetProperty(ref _creditData, value);
        }

        public ObservableCollectionFast<BindableSummaryBreakdowItem> VoidData
        {
            get => _voidData;
            set => SetProperty(ref _voidData, value);
        }

        public bool IsVoidDataVisible
        {
            get => _isVoidDataVisible;
            set => SetProperty(ref _isVoidDataVisible, value);
        }


        /// <summary>
        /// Works as a full rebuild, never an incremental one: everything is cleared first, so
        /// repeated calls do not pile up rows. A null list leaves all columns empty. An empty list
        /// still gives headers and footers, and each footer sum is zero.
        /// </summary>
        private void CalculateSummaryBreakDown()
        {
            CardsType.Clear();
            TotalData.Clear();
            SaleData.Clear();
            CreditData.Clear();
            VoidData.Clear();
            if (this.OriginBatches != null)
            {
                // The label column's header has an empty title and passes false, while the data
                // columns pass true.
                CardsType.Add(BindableSummaryBreakdowItem.AsHeader("", false));
                TotalData.Add(BindableSummaryBreakdowItem.AsHeader("Total", true));
                SaleData.Add(BindableSummaryBreakdowItem.AsHeader("Sale", true));
                CreditData.Add(BindableSummaryBreakdowItem.AsHeader("Credit", true));
                VoidData.Add(BindableSummaryBreakdowItem.AsHeader("Void", true));

                // A brand row is added when at least one batch has a nonzero GetTotal().Count for
                // that brand. Example: two batches with Amex counts 0 and 3 show an Amex row, and
                // its figures sum over both batches, including the one with zero.
                var amexCardsBatches = this.OriginBatches.Select(e => e.Amex);
                if (amexCardsBatches != null && amexCardsBatches.Any(e => e.GetTotal().Count > 0))
                {
                    CardsType.Add(BindableSummaryBreakdowItem.AsCard(CardType.Amex, false));
                    var sale = new AmountCount();
                    // Each Sum enumerates OriginBatches again through the deferred Select, so
                    // Amount and Count are two separate passes.
                    sale.Amount = amexCardsBatches.Sum(e => e.Sale.Amount);
                    sale.Count = amexCardsBatches.Sum(e => e.Sale.Count);
                    // Sale and void cells use the parameterless ToString, while credit cells use
                    // ToString(true).
                    SaleData.Add(BindableSummaryBreakdowItem.AsText(sale.ToString()));

                    var credit = new AmountCount();
                    credit.Amount = amexCardsBatches.Sum(e => e.Credit.Amount);
                    credit.Count = amexCardsBatches.Sum(e => e.Credit.Count);
                    CreditData.Add(BindableSummaryBreakdowItem.AsText(credit.ToString(true)));

                    // With voids hidden, no void cell is added for this brand, so VoidData stops
                    // lining up with the other columns.
                    if (IsVoidDataVisible)
                    {
                        var @void = new AmountCount();
                        @void.Amount = amexCardsBatches.Sum(e => e.Void.Amount);
                        @void.Count = amexCardsBatches.Sum(e => e.Void.Count);
                        VoidData.Add(BindableSummaryBreakdowItem.AsText(@void.ToString()));
                    }

                    // The brand total sums each batch's GetTotal() for the brand rather than
                    // adding the sale, credit and void figures above. Example: Amex totals of
                    // (100, 2) and (50, 1) give 150 and 3.
                    var total = new AmountCount();
                    total.Amount = amexCardsBatches.Select(p => p.GetTotal()).Sum(e => e.Amount);
                    total.Count = amexCardsBatches.Select(p => p.GetTotal()).Sum(e => e.Count);
                    TotalData.Add(BindableSummaryBreakdowItem.AsText(total.ToString()));
                }

                // Same steps as the Amex block. The order of these blocks sets the order of the
                // rows.
                var discoverCardsBatches = this.OriginBatches.Select(e => e.Discover);
                if (discoverCardsBatches != null && discoverCardsBatches.Any(e => e.GetTotal().Count > 0))
                {
                    CardsType.Add(BindableSummaryBreakdowItem.AsCard(CardType.Discover, false));

                    var sale = new AmountCount();
                    sale.Amount = discoverCardsBatches.Sum(e => e.Sale.Amount);
                    sale.Count = discoverCardsBatches.Sum(e => e.Sale.Count);
                    SaleData.Add(BindableSummaryBreakdowItem.AsText(sale.ToString()));

                    var credit = new AmountCount();
                    credit.Amount = discoverCardsBatches.Sum(e => e.Credit.Amount);
                    credit.Count = discoverCardsBatches.Sum(e => e.Credit.Count);
                    CreditData.Add(BindableSummaryBreakdowItem.AsText(credit.ToString(true)));

                    if (IsVoidDataVisible)
                    {
                        var @void = new AmountCount();
                        @void.Amount = discoverCardsBatches.Sum(e => e.Void.Amount);
                        @void.Count = discoverCardsBatches.Sum(e => e.Void.Count);
                        VoidData.Add(BindableSummaryBreakdowItem.AsText(@void.ToString()));
                    }

                    var total = new AmountCount();
                    total.Amount = discoverCardsBatches.Select(p => p.GetTotal()).Sum(e => e.Amount);
                    total.Count = discoverCardsBatches.Select(p => p.GetTotal()).Sum(e => e.Count);
                    TotalData.Add(BindableSummaryBreakdowItem.AsText(total.ToString()));
                }

                // Same steps for Mastercard, shown only if some batch has a nonzero Mastercard
                // total count.
                var mcCardsBatches = this.OriginBatches.Select(e => e.MC);
                if (mcCardsBatches != null && mcCardsBatches.Any(e => e.GetTotal().Count > 0))
                {
                    CardsType.Add(BindableSummaryBreakdowItem.AsCard(CardType.Mastercard, false));

                    var sale = new AmountCount();
                    sale.Amount = mcCardsBatches.Sum(e => e.Sale.Amount);
                    sale.Count = mcCardsBatches.Sum(e => e.Sale.Count);
                    SaleData.Add(BindableSummaryBreakdowItem.AsText(sale.ToString()));

                    var credit = new AmountCount();
                    credit.Amount = mcCardsBatches.Sum(e => e.Credit.Amount);
                    credit.Count = mcCardsBatches.Sum(e => e.Credit.Count);
                    CreditData.Add(BindableSummaryBreakdowItem.AsText(credit.ToString(true)));

                    if (IsVoidDataVisible)
                    {
                        var @void = new AmountCount();
                        @void.Amount = mcCardsBatches.Sum(e => e.Void.Amount);
                        @void.Count = mcCardsBatches.Sum(e => e.Void.Count);
                        VoidData.Add(BindableSummaryBreakdowItem.AsText(@void.ToString()));
                    }

                    var total = new AmountCount();
                    total.Amount = mcCardsBatches.Select(p => p.GetTotal()).Sum(e => e.Amount);
                    total.Count = mcCardsBatches.Select(p => p.GetTotal()).Sum(e => e.Count);
                    TotalData.Add(BindableSummaryBreakdowItem.AsText(total.ToString()));
                }

                // Same steps for Visa, the last brand row before the footers.
                var visaCardsBatches = this.OriginBatches.Select(e => e.Visa);
                if (visaCardsBatches != null && visaCardsBatches.Any(e => e.GetTotal().Count > 0))
                {
                    CardsType.Add(BindableSummaryBreakdowItem.AsCard(BelviLix.Domain.CardType.Visa, false));

                    var sale = new AmountCount();
                    sale.Amount = visaCardsBatches.Sum(e => e.Sale.Amount);
                    sale.Count = visaCardsBatches.Sum(e => e.Sale.Count);
                    SaleData.Add(BindableSummaryBreakdowItem.AsText(sale.ToString()));

                    var credit = new AmountCount();
                    credit.Amount = visaCardsBatches.Sum(e => e.Credit.Amount);
                    credit.Count = visaCardsBatches.Sum(e => e.Credit.Count);
                    CreditData.Add(BindableSummaryBreakdowItem.AsText(credit.ToString(true)));

                    if (IsVoidDataVisible)
                    {
                        var @void = new AmountCount();
                        @void.Amount = visaCardsBatches.Sum(e => e.Void.Amount);
                        @void.Count = visaCardsBatches.Sum(e => e.Void.Count);
                        VoidData.Add(BindableSummaryBreakdowItem.AsText(@void.ToString()));
                    }

                    var total = new AmountCount();
                    total.Amount = visaCardsBatches.Select(p => p.GetTotal()).Sum(e => e.Amount);
                    total.Count = visaCardsBatches.Select(p => p.GetTotal()).Sum(e => e.Count);
                    TotalData.Add(BindableSummaryBreakdowItem.AsText(total.ToString()));
                }

                // Footer label row, matching the footer added to each data column below.
                CardsType.Add(BindableSummaryBreakdowItem.AsTotalFooter("Total"));

                // The sale footer comes from each batch's own Sale value, not from the brand rows
                // above, so it is computed the same way whether or not any brand rows were shown.
                var sales = this.OriginBatches.Select(e => e.Sale);
                var salesTotal = new AmountCount();
                salesTotal.Amount = sales.Sum(e => e.Amount);
                salesTotal.Count = sales.Sum(e => e.Count);
                // AsFooter is used instead of AsText, which marks this row as the column's
                // summary.
                SaleData.Add(BindableSummaryBreakdowItem.AsFooter(salesTotal.ToString()));

                var credits = this.OriginBatches.Select(e => e.Credit);
                var creditsTotal = new AmountCount();
                creditsTotal.Amount = credits.Sum(e => e.Amount);
                creditsTotal.Count = credits.Sum(e => e.Count);
                // Like the credit cells above, the credit footer uses ToString(true).
                CreditData.Add(BindableSummaryBreakdowItem.AsFooter(creditsTotal.ToString(true)));

                // The void footer follows the same visibility flag as the per-brand void cells.
                if (IsVoidDataVisible)
                {
                    var voids = this.OriginBatches.Select(e => e.Void);
                    var voidsTotal = new AmountCount();
                    voidsTotal.Amount = voids.Sum(e => e.Amount);
                    voidsTotal.Count = voids.Sum(e => e.Count);
                    VoidData.Add(BindableSummaryBreakdowItem.AsFooter(voidsTotal.ToString()));
                }

                // The grand total uses each batch's Total property, while the brand rows use
                // GetTotal() on the per-brand values.
                var totals = this.OriginBatches.Select(e => e.Total);
                var allTotal = new AmountCount();
                allTotal.Amount = totals.Sum(e => e.Amount);
                allTotal.Count = totals.Sum(e => e.Count);
                // Added last, so the Total column ends with the footer in the same position as the
                // other columns.
                TotalData.Add(BindableSummaryBreakdowItem.AsFooter(allTotal.ToString()));

            }
        }
    }
}
