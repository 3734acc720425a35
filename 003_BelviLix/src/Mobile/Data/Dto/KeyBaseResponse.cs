/*
 * Shared reply fields for key calls: error message, result and reference number.
 */
namespace BelviLix.Mobile.Data.Dto
{
    public class KeyBaseResponse
    {
        public string errormessage { get; set; }
        public string result { get; set; }
        public string refnum { get; set; }
    }
}
