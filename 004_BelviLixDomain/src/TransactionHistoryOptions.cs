/*
 * Builds the keyed parameter set for a transaction history request on top of BaseOptions. It adds
 * date range, field list and ordering entries, and exposes typed readers over its named entries.
 * The date setters overwrite the range with a fixed text format.
 */
using BelviLix.Domain.Models;
using System;
using System.Globalization;

namespace BelviLix.Domain
{
    public class TransactionHistoryOptions: BaseOptions
    {
        public TransactionHistoryOptions(string xKey, Common.Commands xCommand, string xBeginDate, string xEndDate, string xFields, int maxRecords = 1000): base(xKey, xCommand)
        {
            Add("xBeginDate", xBeginDate);
            Add("xEndDate", xEndDate);
            // bool.ToString gives "True" or "False". For ReportTransactions, newest-first is
            // turned off and no record cap is sent. Every other command sends "True" and the cap,
            // which defaults to 1000.
            if (xCommand != Common.Commands.ReportTransactions)
            {
                Add("xGetNewest", true.ToString());
                Add("xMaxRecords", maxRecords.ToString());
            }
            else
            {
                Add("xGetNewest", false.ToString());
            }
            Add("xFields", xFields);
        }

        /// <summary>
        /// These readers return whatever is stored under the given name. Optional filters such as
        /// xAmount exist only if another caller has added them.
        /// </summary>
        public string xEndDate => this["xEndDate"];

        public string xBeginDate => this["xBeginDate"];

        /// <summary>
        /// The optional filters TransactionService adds by these names.
        /// </summary>
        public string xAmount => this["xAmount"];
        public string xName => this["xName"];
        public string xCardLastFour => this["xCardLastFour"];
        public string xFilterCommand => this["xFilterCommand"];
        public string xCustom01 => this["xCustom01"];
        public string xResponseBatch => this["xResponseBatch"];

        /// <summary>
        /// Reads the xCommand entry, which this class never writes itself, and compares it with
        /// ReportAll's Value.
        /// </summary>
        public bool AreForAllTransactions => this.ContainsKey("xCommand") && this["xCommand"] == Common.Commands.ReportAll.Value;

        /// <summary>
        /// True only when xGetNewest holds exactly "True", the form written by the constructor.
        /// </summary>
        public bool AreNewestFirst => this.ContainsKey("xGetNewest") && this["xGetNewest"] == true.ToString();

        public void SetBeginDate(DateTime date)
        {
            // Dates are formatted in 24-hour time with no time zone, for example 2023-01-05
            // 14:30:00. The format provider is the invariant culture.
            this["xBeginDate"] = date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Uses the same invariant 24-hour format as SetBeginDate, so both ends of the range share
        /// one format.
        /// </summary>
        public void SetEndDate(DateTime date)
        {
            this["xEndDate"] = date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
