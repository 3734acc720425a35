/*
 * Builds the report-command options for one transaction: its reference number plus one field list
 * that joins the shipping, billing and transaction CSVs with commas.
 */
using System.Collections.Generic;
using System.Linq;
using BelviLix.Common;
using BelviLix.Mobile.Data;

namespace BelviLix.Domain.Models
{
	public class TransactionHistoryDetailsOptions : BaseOptions
	{
		public TransactionHistoryDetailsOptions(string xKey, double transactionRefNumber) : 
            base(xKey, BelviLix.Common.Commands.ReportTransaction)
		{
			Add(nameof(ITransactionHistoryDetailsFields.xRefNum), transactionRefNumber.ToString());

			var allFields = new List<string>()
			{
				TransactionHistoryOptionsRequestConstructor.ShippingFieldsCSV,
				TransactionHistoryOptionsRequestConstructor.BillingFieldsCSV,
				TransactionHistoryOptionsRequestConstructor.TransactionFieldsCSV
			};

			// If any of the three CSVs is empty, the join leaves two commas side by side.
			Add(nameof(ITransactionHistoryDetailsFields.xFields), string.Join(",", allFields));
		}
    }
}
