namespace BelviLix.Common
{
    /// <summary>
    /// Response reply from server after attempting
    /// </summary>
    public class SendSMSResponse : BaseResponse, INeedSourceGeneratorWithSTJ
    {
        /// <summary>
        /// Status can be set only during initialization, and the backing field stays null if it is
        /// omitted.
        /// </summary>
        private string _status;
        /// <summary>
        /// Response from Send attempt
        /// </summary>
        public string Status { get => _status; init => _status = value; }
    }
}
