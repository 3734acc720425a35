namespace BelviLix.Mobile.Data.Dto
{
    /// <summary>
    /// The fields every gateway reply carries (result letter, status, error text and code, reference
    /// number); the one-line parser fills them by name.
    /// </summary>
    public class BaseDto
    {
        public string xResult { get; set; }
        public string xStatus { get; set; }
        public string xError { get; set; }
        public string xErrorCode { get; set; }
        public string xRefNum { get; set; }
    }
}
