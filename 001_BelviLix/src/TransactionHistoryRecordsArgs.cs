namespace BelviLix
{
    /// <summary>
    /// Transaction History Records Args.
    /// </summary>
    public class TransactionHistoryRecordsArgs
    {
        /// <summary>
        /// Gets or sets the maximum records.
        /// </summary>
        /// <value>The maximum records.</value>
        public int MaxRecords { get; set; }
    }
}
