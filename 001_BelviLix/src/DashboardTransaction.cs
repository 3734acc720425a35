/*
 * Holds one transaction amount for the dashboard, split into a sale part and a credit part,
 * together with its time and card type. One constructor takes raw values and converts the time
 * through the localization service. The other derives every value from a transaction history entry
 * and cuts its time down to the hour.
 */
using System;
using System.Runtime.CompilerServices;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix
{
    public class DashboardTransaction
    {
        private ITimezoneLocalizationService timezoneLocalizationService;
        public double Sale { get; }
        public double Credit { get; }
        public double Total => Sale - Credit;
        public DateTime DateTime { get; }
        public CardType CardType { get; }

        public DashboardTransaction(
            ITimezoneLocalizationService timezoneLocalizationService, 
            double sale, 
            double credit, 
            DateTime dateTime, 
            CardType cardType = default(CardType))
        {
            this.timezoneLocalizationService = timezoneLocalizationService;
            Sale = sale;
            Credit = credit;
            DateTime = this.timezoneLocalizationService.ConvertApiDatetimeToUserTimezone(dateTime);
            CardType = cardType;
        }

        public DashboardTransaction(TransactionHistory history)
        {
            // A null history leaves every property at its default: zero amounts, DateTime.MinValue
            // and the default card type.
            if (history != null)
            {
                CardType = history.CardType;
                // Refunds and voids go to Credit and every other type goes to Sale, so the amount
                // fills exactly one of the two and the other stays zero.
                if (history.TransactionType == Common.TransactionType.Refund ||
                    history.TransactionType == Common.TransactionType.Void)
                {
                    Credit = history.Amount;
                }
                else
                {
                    Sale = history.Amount;
                }
                
                DateTime date = history.DateTime;
                // Minutes and seconds are dropped, so 14:37:12 becomes 14:00:00 on the same date;
                // this path does no timezone conversion.
                DateTime = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
            }
        }
    }
}
