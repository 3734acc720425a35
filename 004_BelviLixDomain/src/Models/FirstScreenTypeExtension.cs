/*
 * Converts FirstScreenType values to display labels, and to and from the camel-case strings used
 * in settings. ConvertFirstScreenType and ToSettingString use the same seven strings, so a value
 * written by one reads back unchanged through the other. Unknown setting strings fall back to
 * Dashboard. The two methods that turn an enum value into a string throw for any value outside
 * their seven cases.
 */
using System;
namespace BelviLix.Domain.Models
{
    public static class FirstScreenTypeExtension
    {
        /// <summary>
        /// Labels are fixed English text; note that Transactions maps to the singular
        /// "Transaction".
        /// </summary>
        public static string FirstScreenTypeLocalization(FirstScreenType firstSceenType)
        {
            switch (firstSceenType)
            {
                case FirstScreenType.Dashboard:
                    return "Dashboard";
                case FirstScreenType.Transactions:
                    return "Transaction";
                case FirstScreenType.NewTransactions:
                    return "New Transaction";
                case FirstScreenType.Customers:
                    return "Customers";
                case FirstScreenType.RecurringSchedules:
                    return "Recurring schedules";
                case FirstScreenType.Batches:
                    return "Batches";
                case FirstScreenType.SendPaymentRequest:
                    return "Send Payment Request";
                default:
                    throw new NotImplementedException("Unsupported first sceen type");
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "Dashboard", null or any unlisted text falls to
        /// the default, Dashboard.
        /// </summary>
        public static FirstScreenType ConvertFirstScreenType(this String firstScreen)
        {
            switch (firstScreen)
            {
                case "dashboard":
                    return FirstScreenType.Dashboard;
                case "newTransactions":
                    return FirstScreenType.NewTransactions;
                case "transactions":
                    return FirstScreenType.Transactions;
                case "batches":
                    return FirstScreenType.Batches;
                case "recurringSchedules":
                    return FirstScreenType.RecurringSchedules;
                case "sendPaymentRequest":
                    return FirstScreenType.SendPaymentRequest;
                case "customers":
                    return FirstScreenType.Customers;
                default:
                    return FirstScreenType.Dashboard;
            }
        }

        /// <summary>
        /// Throws NotImplementedException for any unlisted value, such as an integer cast to
        /// FirstScreenType outside the seven cases.
        /// </summary>
        public static String ToSettingString(this FirstScreenType type)
        {
            switch (type)
            {
                case FirstScreenType.Dashboard:
                    return "dashboard";
                case FirstScreenType.Transactions:
                    return "transactions";
                case FirstScreenType.NewTransactions:
                    return "newTransactions";
                case FirstScreenType.Customers:
                    return "customers";
                case FirstScreenType.RecurringSchedules:
                    return "recurringSchedules";
                case FirstScreenType.Batches:
                    return "batches";
                case FirstScreenType.SendPaymentRequest:
                    return "sendPaymentRequest";
                default:
                    throw new NotImplementedException("Unsupported date filter value");
            }
        }
    }
}
