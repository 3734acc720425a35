/*
 * Carries one batch's totals as nullable counts and amounts: overall, sales and credits, then each
 * card brand's sales and credits. A missing field stays null instead of reading as zero. It is the
 * element type of BatchResponseDto.xReportData.
 */
namespace BelviLix.Mobile.Data
{
    public class BatchDto
    {
        #region x

        public string xBatch { get; set; }

        /// <summary>
        /// Date and time arrive as separate strings and are not parsed here.
        /// </summary>
        public string xBatchDate { get; set; }
        public string xBatchTime { get; set; }
        /// <summary>
        /// Nothing in this class checks that the per-brand values add up to these totals.
        /// </summary>
        public int? xTotalCount { get; set; }
        public double? xTotalAmount { get; set; }
        public int? xSaleCount { get; set; }
        public double? xSaleAmount { get; set; }
        public int? xCreditCount { get; set; }
        public double? xCreditAmount { get; set; }
        public int? xVisaSaleCount { get; set; }
        public double? xVisaSaleAmount { get; set; }
        public int? xVisaCreditCount { get; set; }
        public double? xVisaCreditAmount { get; set; }
        public int? xMCSaleCount { get; set; }
        public double? xMCSaleAmount { get; set; }
        public int? xMCCreditCount { get; set; }
        public double? xMCCreditAmount { get; set; }
        public int? xAmexSaleCount { get; set; }
        public double? xAmexSaleAmount { get; set; }
        public int? xAmexCreditCount { get; set; }
        public double? xAmexCreditAmount { get; set; }
        public int? xDiscoverSaleCount { get; set; }
        public double? xDiscoverSaleAmount { get; set; }
        public int? xDiscoverCreditCount { get; set; }
        public double? xDiscoverCreditAmount { get; set; }
        #endregion x
    }
}
