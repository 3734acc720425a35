namespace BelviLix
{
    /// <summary>
    /// Args to adjust single transaction.
    /// </summary>
    public class AdjustTransactionArgs : IAdjustTransactionArgs
    {
        /// <summary>
        /// Gets or sets description. Maximum length of allowed characters is 250.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets custom field 01 value. It will be displayed in the web portal.
        /// </summary>
        public string Custom01 { get; set; }

        /// <summary>
        /// Gets or sets custom field 02 value. It will not be displayed in the web portal,
        /// but can be returned in reports.
        /// </summary>
        public string Custom02 { get; set; }

        /// <summary>
        /// Gets or sets custom field 03 value. It will not be displayed in the web portal,
        /// but can be returned in reports.
        /// </summary>
        public string Custom03 { get; set; }

        /// <summary>
        /// Gets or sets order identifying number.
        /// Required length is 20 characters.
        /// </summary>
        public string OrderId { get; set; }
    }
}
