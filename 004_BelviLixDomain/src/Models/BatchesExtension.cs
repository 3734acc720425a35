/*
 * Turns date-range choices into display labels and concrete begin and end times, and builds card
 * totals for each batch from transaction history. ConvertDateTypeToDatesRange calls ToDaysInPast
 * for the fixed-day ranges and pads the result out to whole days. CalculateBatchesFromTransaction
 * keeps the credit-card transactions whose batch is not among the closed batches and groups them
 * by batch. For each group it fills the sale, credit and void figures of each card type through
 * CalculateSale, CalculateCredit and CalculateVoid, then adds up the batch-wide totals.
 * CalculateTotalBatch folds a list of batches into one summary batch, field by field.
 */
using BelviLix.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BelviLix.Domain.Models
{
    public static class BatchesExtension
    {
        /// <summary>
        /// Month/day/year pattern with padded month and day, so the first of June is written as
        /// 06/01 followed by the four-digit year.
        /// </summary>
        public const string DateFomat = "MM/dd/yyyy";

        /// <summary>
        /// Maps each range to the English label shown for it. CurrentWeek reads "This Week", and
        /// any value outside the nine listed, including a cast integer, yields "Unknown" instead of
        /// throwing.
        /// </summary>
        public static string BatchDateRangeLocalization(this BatchesDateRangeType type)
        {
            switch (type)
            {
                case BatchesDateRangeType.Today:
                    {
                        return "Today";
                    }
                case BatchesDateRangeType.Yesterday:
                    {
                        return "Yesterday";
                    }
                case BatchesDateRangeType.ThisMonth:
                    {
                        return "This Month";
                    }
                case BatchesDateRangeType.LastMonth:
                    {
                        return "Last Month";
                    }
                case BatchesDateRangeType.Last7Days:
                    {
                        return "Last 7 Days";
                    }
                case BatchesDateRangeType.Last30Days:
                    {
                        return "Last 30 Days";
                    }
                case BatchesDateRangeType.Last60Days:
                    {
                        return "Last 60 Days";
                    }
                case BatchesDateRangeType.CurrentWeek:
                    {
                        return "This Week";
                    }
                case BatchesDateRangeType.LastWeek:
                    {
                        return "Last Week";
                    }
                default:
                    {
                        return "Unknown";
                    }
            }
        }

        /// <summary>
        /// On success it fills both out values and returns true. On any exception, such as
        /// ToDaysInPast rejecting a value, both are set to null and false is returned, so callers
        /// must check the result before using the dates. On success the begin date sits at midnight
        /// and the end date at 23:59:59 of its day.
        /// </summary>
        public static bool ConvertDateTypeToDatesRange(this BatchesDateRangeType daysInPast, out DateTime? outBeginDate, out DateTime? outEndDate)
        {
            try
            {
                // Most ranges end today. LastMonth, LastWeek and Yesterday overwrite this below.
                DateTime endDate = DateTime.Now;
                DateTime beginDate = new DateTime();
                if (daysInPast.Equals(BatchesDateRangeType.ThisMonth))
                {
                    // First day of the current month. The end stays today, so on the 18th the
                    // range runs from the 1st to the 18th.
                    beginDate = new DateTime(endDate.Year, endDate.Month, 1);
                }
                else if (daysInPast.Equals(BatchesDateRangeType.LastMonth))
                {
                    DateTime today = new DateTime(endDate.Year, endDate.Month, 1);  //06/01/2019 00:00:00
                    beginDate = today.AddMonths(-1);   //05/01/2019 00:00:00
                    // Stepping back one day from the first of this month gives the last day of the
                    // previous month, whatever its length, from 28 to 31 days.
                    endDate = today.AddDays(-1); //05/31/2019 00:00:00
                }
                else if (daysInPast.Equals(BatchesDateRangeType.CurrentWeek))
                {
                    // The week starts on Sunday.
                    beginDate = endDate.AddDays(-(int)endDate.DayOfWeek);
                }
                else if (daysInPast.Equals(BatchesDateRangeType.LastWeek))
                {
                    // DayOfWeek counts Sunday as 0, so subtracting it plus 7 lands on the previous
                    // week's Sunday. On a Wednesday (3) this goes back 10 days, and adding 6 ends
                    // on that week's Saturday.
                    beginDate = endDate.AddDays(-(int)endDate.DayOfWeek - 7);
                    endDate = beginDate.AddDays(6);
                }
                else
                {
                    // Today, Yesterday and the Last-N-days ranges land here. Last7Days goes back 7
                    // days from now, so after padding it spans 8 calendar days including today,
                    // for example from the 11th at 00:00:00 to the 18th at 23:59:59. Any other
                    // value makes ToDaysInPast throw, and the catch turns that into a false
                    // return.
                    beginDate = endDate.AddDays(-ToDaysInPast(daysInPast).Value); //06/11/2019 07:30:12
                }

                if (daysInPast.Equals(BatchesDateRangeType.Yesterday))
                {
                    // Yesterday's begin is already one day back. Pulling the end back to yesterday
                    // as well makes the range that single day rather than yesterday through today.
                    endDate = DateTime.Now.Date.AddDays(-1);
                }

                TimeSpan endOfDay = new TimeSpan(23, 59, 59);
                TimeSpan startOfDay = new TimeSpan(00, 00, 00);

                // The time part of DateTime.Now is dropped, so the range covers whole days
                // whatever the current time of day.
                endDate = endDate.Date.Add(endOfDay);
                beginDate = beginDate.Date.Add(startOfDay);
                outBeginDate = beginDate;
                outEndDate = endDate;
            }
            catch (Exception)
            {
                outEndDate = outBeginDate = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gives the day offset for the ranges counted back from today. ThisMonth, LastMonth,
        /// CurrentWeek, LastWeek and any other value throw InvalidOperationException.
        /// ConvertDateTypeToDatesRange handles the four calendar ranges in earlier branches, so
        /// those never reach here from it.
        /// </summary>
        public static int? ToDaysInPast(this BatchesDateRangeType d)
        {
            switch (d)
            {
                case BatchesDateRangeType.Today: return 0;
                case BatchesDateRangeType.Yesterday: return 1;
                case BatchesDateRangeType.Last7Days: return 7;
                case BatchesDateRangeType.Last30Days: return 30;
                case BatchesDateRangeType.Last60Days: return 60;
                default: throw new InvalidOperationException(string.Format("Value of {0} is not supported.", d));
            }
        }

        /// <summary>
        /// Builds one Batch for each open batch found in the transactions. A batch id present in
        /// closedBatches is skipped, as are empty ids and "0". Nothing is awaited, so all the work
        /// finishes before the task is returned. A null argument throws from LINQ.
        /// </summary>
        public static async Task<IEnumerable<Batch>> CalculateBatchesFromTransaction(this IEnumerable<TransactionHistory> transactions ,IEnumerable<Batch> closedBatches)
        {
            // Ids of the closed batches. A transaction whose Batch equals one of these exactly,
            // case included, is left out.
            var batchIds = closedBatches.Select(e => e.BatchId).ToList();
            // Only credit-card transactions are kept. Grouping by Batch gives one group per
            // batch id.
            var transactionBatches = transactions.Where(p => p.PaymentType == PaymentType.CreditCard && !string.IsNullOrEmpty(p.Batch) && !batchIds.Contains(p.Batch) && !p.Batch.Equals("0")).GroupBy(e => e.Batch);
            var openBatches = new List<Batch>();

            // The query is deferred, so Any() and the foreach each run the filter over the
            // transactions. With no matching transactions the result is an empty list.
            if (transactionBatches != null && transactionBatches.Any())
            {
                //elements
                foreach (var item in transactionBatches)
                {
                    if (!string.IsNullOrEmpty(item.Key))
                    {
                        // BatchDate and BatchTime stay null for batches built from transactions.
                        Batch batch = new Batch();
                        batch.BatchId = item.Key;
                        batch.BatchDate = null;
                        batch.BatchTime = null;

                        // Voids cover every voided transaction in the group, whatever its
                        // TransactionType, so a voided refund counts here too.
                        var voids = item.Where(p => p.IsVoid);
                        //Void
                        var amexVoid = voids.Where(p => p.CardType == CardType.Amex);
                        if (amexVoid != null && amexVoid.Any())
                        {
                            // Each card slot is set only when it has matching rows. Otherwise it
                            // keeps what the new Batch held.
                            batch.Amex.Void = CalculateVoid(amexVoid);
                        }
                        var mcVoid = voids.Where(p => p.CardType == CardType.Mastercard);
                        if (mcVoid != null && mcVoid.Any())
                        {
                            batch.MC.Void = CalculateVoid(mcVoid);
                        }
                        var visaVoid = voids.Where(p => p.CardType == CardType.Visa);
                        if (visaVoid != null && visaVoid.Any())
                        {
                            batch.Visa.Void = CalculateVoid(visaVoid);
                        }

                        var discoverVoid = voids.Where(p => p.CardType == CardType.Discover);
                        if (discoverVoid != null && discoverVoid.Any())
                        {
                            batch.Discover.Void = CalculateVoid(discoverVoid);
                        }

                        //Sales
                        var sales = item.Where(p => p.TransactionType == TransactionType.Sale);

                        // sales still contains voided sales. CalculateSale drops them, so a voided
                        // sale adds only to the void figures. For example, Visa sales of 10.00 and
                        // 25.00 plus a voided 5.00 sale give Visa.Sale 35.00 with count 2 and
                        // Visa.Void 5.00 with count 1.
                        var amexSale = sales.Where(p => p.CardType == CardType.Amex);
                        if (amexSale != null && amexSale.Any())
                        {
                            batch.Amex.Sale = CalculateSale(amexSale);
                        }
                        var mcSale = sales.Where(p => p.CardType == CardType.Mastercard);
                        if (mcSale != null && mcSale.Any())
                        {
                            batch.MC.Sale = CalculateSale(mcSale);
                        }
                        var visaSale = sales.Where(p => p.CardType == CardType.Visa);
                        if (visaSale != null && visaSale.Any())
                        {
                            batch.Visa.Sale = CalculateSale(visaSale);
                        }
                        var discoverSale = sales.Where(p => p.CardType == CardType.Discover);
                        if (discoverSale != null && discoverSale.Any())
                        {
                            batch.Discover.Sale = CalculateSale(discoverSale);
                        }

                        //Credits
                        var credit = item.Where(p => p.TransactionType == TransactionType.Credit || p.TransactionType == TransactionType.Refund);
                        // Credits and refunds are merged here. CalculateCredit makes the amount
                        // negative whatever sign the rows carry.
                        var amexCredit = credit.Where(p => p.CardType == CardType.Amex);
                        if (amexCredit != null && amexCredit.Any())
                        {
                            batch.Amex.Credit = CalculateCredit(amexCredit);
                        }
                        var mcCredit = credit.Where(p => p.CardType == CardType.Mastercard);
                        if (mcCredit != null && mcCredit.Any())
                        {
                            batch.MC.Credit = CalculateCredit(mcCredit);
                        }
                        var visaCredit = credit.Where(p => p.CardType == CardType.Visa);
                        if (visaCredit != null && visaCredit.Any())
                        {
                            batch.Visa.Credit = CalculateCredit(visaCredit);
                        }
                        var discoverCredit = credit.Where(p => p.CardType == CardType.Discover);
                        if (discoverCredit != null && discoverCredit.Any())
                        {
                            batch.Discover.Credit = CalculateCredit(discoverCredit);
                        }
                        //Add Diners, JCB, DinerClub, EBT info to aditional batch

                        var otherCardTypes = new[] { CardType.Diners, CardType.EBT, CardType.JCB };
                        // Diners, EBT and JCB have no slot of their own on Batch. Their figures
                        // are gathered in this local object and reach only the batch-wide totals
                        // below. A card type in none of these groups adds to no figure.
                        SaleCreditVoid othersCardBatch = new SaleCreditVoid();
                        var otherCardsVoid = voids.Where(p => otherCardTypes.Contains(p.CardType));
                        if (otherCardsVoid != null && otherCardsVoid.Any())
                        {
                            othersCardBatch.Void = CalculateVoid(otherCardsVoid);
                        }

                        var otherCardsSale = sales.Where(p => otherCardTypes.Contains(p.CardType));
                        if (otherCardsSale != null && otherCardsSale.Any())
                        {
                            othersCardBatch.Sale = CalculateSale(otherCardsSale);
                        }

                        var otherCardsCredit = credit.Where(p => otherCardTypes.Contains(p.CardType));
                        if (otherCardsCredit != null && otherCardsCredit.Any())
                        {
                            othersCardBatch.Credit = CalculateCredit(otherCardsCredit);
                        }

                        // The batch-wide sale, credit and void figures sum the four named cards
                        // plus the other-card group. Slots not assigned above are read through
                        // GetAmountValue and GetCountValue. Credit.Amount comes out negative
                        // because each assigned credit part is negative.
                        batch.Sale.Amount = batch.Amex.Sale.GetAmountValue() + batch.Visa.Sale.GetAmountValue() + batch.Discover.Sale.GetAmountValue() + batch.MC.Sale.GetAmountValue() + othersCardBatch.Sale.GetAmountValue();
                        batch.Sale.Count = batch.Amex.Sale.GetCountValue() + batch.Visa.Sale.GetCountValue() + batch.Discover.Sale.GetCountValue() + batch.MC.Sale.GetCountValue() + othersCardBatch.Sale.GetCountValue();
                        batch.Credit.Amount = batch.Amex.Credit.GetAmountValue() + batch.Visa.Credit.GetAmountValue() + batch.Discover.Credit.GetAmountValue() + batch.MC.Credit.GetAmountValue() + othersCardBatch.Credit.GetAmountValue();
                        batch.Credit.Count = batch.Amex.Credit.GetCountValue() + batch.Visa.Credit.GetCountValue() + batch.Discover.Credit.GetCountValue() + batch.MC.Credit.GetCountValue() + othersCardBatch.Credit.GetCountValue();
                        batch.Void.Amount = batch.Amex.Void.GetAmountValue() + batch.Visa.Void.GetAmountValue() + batch.Discover.Void.GetAmountValue() + batch.MC.Void.GetAmountValue() + othersCardBatch.Void.GetAmountValue();
                        batch.Void.Count = batch.Amex.Void.GetCountValue() + batch.Visa.Void.GetCountValue() + batch.Discover.Void.GetCountValue() + batch.MC.Void.GetCountValue() + othersCardBatch.Void.GetCountValue();
                        batch.Total = batch.GetTotal();

                        openBatches.Add(batch);
                    }
                }
            }

            return openBatches;
        }

        /// <summary>
        /// Sums Amount over the non-void rows and makes the result positive. The absolute value is
        /// taken of the total, not of each row, so rows of 10.00 and -4.00 give 6.00.
        /// </summary>
        private static AmountCount CalculateSale(IEnumerable<TransactionHistory> transactions)
        {
            AmountCount retObject = new AmountCount();
            retObject.Amount = Math.Abs(transactions.Where(e => !e.IsVoid).Sum(p => p.Amount));
            retObject.Count = transactions.Where(e => !e.IsVoid).Count();
            return retObject;
        }

        /// <summary>
        /// Works like CalculateSale but over the voided rows. Its callers pass only voided rows, so
        /// the filter keeps all of them.
        /// </summary>
        private static AmountCount CalculateVoid(IEnumerable<TransactionHistory> transactions)
        {
            AmountCount retObject = new AmountCount();
            retObject.Amount = Math.Abs(transactions.Where(e => e.IsVoid).Sum(p => p.Amount));
            retObject.Count = transactions.Where(e => e.IsVoid).Count();
            return retObject;
        }

        private static AmountCount CalculateCredit(IEnumerable<TransactionHistory> transactions)
        {
            AmountCount retObject = new AmountCount();
            // Negates the absolute total so that credits reduce the batch: a row of 12.00 or of
            // -12.00 gives -12.00 either way.
            retObject.Amount = -1 * Math.Abs(transactions.Where(e => !e.IsVoid).Sum(p => p.Amount));
            retObject.Count = transactions.Where(e => !e.IsVoid).Count();
            return retObject;
        }

        /// <summary>
        /// Folds a list of batches into one summary Batch by summing each figure field by field. A
        /// null list returns a new Batch with no sums applied. An empty list gives zero sums, since
        /// Sum over nothing is 0. Only the four named card slots are summed per card, but the
        /// Diners, EBT and JCB figures live in Sale, Credit and Void, so the card slots need not
        /// add up to those totals.
        /// </summary>
        public static Batch CalculateTotalBatch(this List<Batch> batches)
        {
            var retObject = new Batch();
            if(batches != null)
            {
                retObject.Total.Amount = batches.Select(e => e.Total.Amount).Sum();
                retObject.Total.Count = batches.Select(e => e.Total.Count).Sum();

                retObject.Sale.Amount = batches.Select(e => e.Sale.Amount).Sum();
                retObject.Sale.Count = batches.Select(e => e.Sale.Count).Sum();

                retObject.Credit.Amount = batches.Select(e => e.Credit.Amount).Sum();
                retObject.Credit.Count = batches.Select(e => e.Credit.Count).Sum();


                retObject.Void.Amount = batches.Select(e => e.Void.Amount).Sum();
                retObject.Void.Count = batches.Select(e => e.Void.Count).Sum();


                retObject.Amex.Sale.Amount = batches.Select(e => e.Amex.Sale.Amount).Sum();
                retObject.Amex.Sale.Count = batches.Select(e => e.Amex.Sale.Count).Sum();


                retObject.Amex.Credit.Amount = batches.Select(e => e.Amex.Credit.Amount).Sum();
                retObject.Amex.Credit.Count = batches.Select(e => e.Amex.Credit.Count).Sum();


                retObject.Amex.Void.Amount = batches.Select(e => e.Amex.Void.Amount).Sum();
                retObject.Amex.Void.Count = batches.Select(e => e.Amex.Void.Count).Sum();


                retObject.Discover.Sale.Amount = batches.Select(e => e.Discover.Sale.Amount).Sum();
                retObject.Discover.Sale.Count = batches.Select(e => e.Discover.Sale.Count).Sum();


                retObject.Discover.Credit.Amount = batches.Select(e => e.Discover.Credit.Amount).Sum();
                retObject.Discover.Credit.Count = batches.Select(e => e.Discover.Credit.Count).Sum();


                retObject.Discover.Void.Amount = batches.Select(e => e.Discover.Void.Amount).Sum();
                retObject.Discover.Void.Count = batches.Select(e => e.Discover.Void.Count).Sum();


                retObject.MC.Sale.Amount = batches.Select(e => e.MC.Sale.Amount).Sum();
                retObject.MC.Sale.Count = batches.Select(e => e.MC.Sale.Count).Sum();


                retObject.MC.Credit.Amount = batches.Select(e => e.MC.Credit.Amount).Sum();
                retObject.MC.Credit.Count = batches.Select(e => e.MC.Credit.Count).Sum();


                retObject.MC.Void.Amount = batches.Select(e => e.MC.Void.Amount).Sum();
                retObject.MC.Void.Count = batches.Select(e => e.MC.Void.Count).Sum();


                retObject.Visa.Sale.Amount = batches.Select(e => e.Visa.Sale.Amount).Sum();
                retObject.Visa.Sale.Count = batches.Select(e => e.Visa.Sale.Count).Sum();


                retObject.Visa.Credit.Amount = batches.Select(e => e.Visa.Credit.Amount).Sum();
                retObject.Visa.Credit.Count = batches.Select(e => e.Visa.Credit.Count).Sum();


                retObject.Visa.Void.Amount = batches.Select(e => e.Visa.Void.Amount).Sum();
                retObject.Visa.Void.Count = batches.Select(e => e.Visa.Void.Count).Sum();
            }
            return retObject;
        }
    }
}
