/*
 * Turns batch report DTOs into domain objects. BatchResponse.MapREST converts every report row
 * through Batch.MapRESTModel and copies the reference number, record count, limit and extra data.
 * A Batch extends SaleCreditVoid with an id, a date and a time, an overall Total and one
 * SaleCreditVoid per card brand. StringFormat formats an amount and a count on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelviLix.Common;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Dto;

namespace BelviLix.Domain.Models
{
    public class Batch : SaleCreditVoid
    {
        private const string Valute = "$";
        /// <summary>
        /// The base constructor already created Sale, Credit and Void. These are replaced here, and
        /// every card group is created so MapRESTModel can assign nested properties without null
        /// checks.
        /// </summary>
        public Batch()
        {
            Total = new AmountCount();
            Credit = new AmountCount();
            Sale = new AmountCount();
            Void = new AmountCount();

            Amex = new SaleCreditVoid();
            MC = new SaleCreditVoid();
            Visa = new SaleCreditVoid();
            Discover = new SaleCreditVoid();
        }

        public string BatchId
        {
            get; set;
        }

        public string BatchDate
        {
            get; set;
        }

        public string BatchTime
        {
            get;set;
        }


        public AmountCount Total
        {
            get;
            set;
        }

        public SaleCreditVoid Amex
        {
            get;
            set;
        }

        public SaleCreditVoid MC
        {
            get;
            set;
        }

        public SaleCreditVoid Visa
        {
            get;
            set;
        }

        public SaleCreditVoid Discover
        {
            get;
            set;
        }

        /// <summary>
        /// restModel must not be null. Void, and each brand's Void, are not set from the DTO, so
        /// their Amount and Count stay null: HasValue is false and the getters return 0.
        /// </summary>
        public static Batch MapRESTModel(BatchDto restModel)
        {
            Batch result = new Batch
            {
                BatchDate = restModel.xBatchDate,
                BatchId = restModel.xBatch,
                BatchTime = restModel.xBatchTime
            };

            // Total is taken from the DTO's own totals, not from GetTotal, so it can differ from
            // summing the sale and credit fields.
            result.Total.Amount = restModel.xTotalAmount;
            result.Total.Count = restModel.xTotalCount;

            result.Sale.Amount = restModel.xSaleAmount;
            result.Sale.Count = restModel.xSaleCount;

            result.Credit.Amount = restModel.xCreditAmount;
            result.Credit.Count = restModel.xCreditCount;

            // Master card
            result.MC.Sale.Amount = restModel.xMCSaleAmount;
            result.MC.Sale.Count = restModel.xMCSaleCount;

            result.MC.Credit.Amount = restModel.xMCCreditAmount;
            result.MC.Credit.Count = restModel.xMCCreditCount;

            // Visa
            result.Visa.Sale.Amount = restModel.xVisaSaleAmount;
            result.Visa.Sale.Count = restModel.xVisaSaleCount;

            result.Visa.Credit.Amount = restModel.xVisaCreditAmount;
            result.Visa.Credit.Count = restModel.xVisaCreditCount;


            // Amex
            result.Amex.Sale.Amount = restModel.xAmexSaleAmount;
            result.Amex.Sale.Count = restModel.xAmexSaleCount;

            result.Amex.Credit.Amount = restModel.xAmexCreditAmount;
            result.Amex.Credit.Count = restModel.xAmexCreditCount;


            // Discover
            result.Discover.Sale.Amount = restModel.xDiscoverSaleAmount;
            result.Discover.Sale.Count = restModel.xDiscoverSaleCount;

            result.Discover.Credit.Amount = restModel.xDiscoverCreditAmount;
            result.Discover.Credit.Count = restModel.xDiscoverCreditCount;

            return result;
        }

        /// <summary>
        /// Uses the plain double ToString instead of currency format, so 12.5 with count 3 gives
        /// "$12.5(3)" and nulls give "$0.00(0)".
        /// </summary>
        public static string StringFormat(double? amount, int? count)
        {
            // return amount with $, followed by the count in brackets: $XXXX(XX)
            string result = Valute;
            if (amount.HasValue)
            {
                result += amount.Value.ToString();
            }
            else
            {
                result += "0.00";
            }
            result += "(";
            if (count.HasValue)
            {
                result += count.Value.ToString();
            }
            else
            {
                result += "0";
            }
            result += ")";

            return result;
        }
    }

    /// <summary>
    /// Wraps one batch report reply: the mapped batches and the metadata returned with them.
    /// </summary>
    public class BatchResponse
    {
        public string RefNum
        {
            get; set;
        }

        public int ReportingMaxTransactions
        {
            get; set;
        }

        public String AdditionalData
        {
            get; set;
        }

        public int RecordsReturned { get; set; }

        public IEnumerable<Batch> Batches { get; set; }

        public static BatchResponse MapREST(BatchResponseDto restModel)
        {
            BatchResponse result = new BatchResponse();

            result.AdditionalData = restModel.xAdditionalData;
            // xReportData must be non-null. ToList runs every row mapping now, so a failing row
            // throws here rather than when Batches is enumerated.
            result.Batches = restModel.xReportData.Select(data => Batch.MapRESTModel(data)).ToList();
            result.RecordsReturned = restModel.xRecordsReturned;
            result.RefNum = restModel.xRefNum;
            result.ReportingMaxTransactions = restModel.xReportingMaxTransactions;

            return result;
        }
    }

}
