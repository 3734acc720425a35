/*
 * Wraps a batch report reply: the shared BaseDto fields, the record counts and the BatchDto rows.
 */
using System.Collections.Generic;

namespace BelviLix.Mobile.Data
{
    public class BatchResponseDto : Dto.BaseDto
    {
        public int xReportingMaxTransactions { get; set; }
        public string xAdditionalData { get; set; }
        public int xRecordsReturned { get; set; }
        public IEnumerable<BatchDto> xReportData { get; set; }
    }
}
