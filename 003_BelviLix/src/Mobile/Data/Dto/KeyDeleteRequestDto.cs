/*
 * Delete request that sends the admin key, the full key details and a fixed version.
 */
namespace BelviLix.Mobile.Data.Dto
{
    public class KeyDeleteRequestDto
    {
        public string adminKey { get; set; }
        public KeyDetailsDto data { get; set; }
        public readonly string dataVersion = "v1.0";
    }
}
