/*
 * Carries a begin date, an end date and batch text for filtering batches.
 */
using System;

namespace BelviLix.Domain.Models
{
    public class BatchFilter
    {
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Batch { get; set; }
    }
}
