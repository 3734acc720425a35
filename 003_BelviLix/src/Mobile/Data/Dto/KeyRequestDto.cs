/*
 * Request carrying one key string plus the fixed "v1.0" data version.
 */
namespace BelviLix.Mobile.Data.Dto
{
    public class KeyRequestDto
    {
        public string key { get; set; }
        public readonly string dataVersion = "v1.0";
    }
}
