/*
 * Key listing request: an admin key, a filter name with an array of values, an index and a fixed
 * version.
 */
namespace BelviLix.Mobile.Data.Dto
{
    public class ListKeysRequestDto
    {
        public string adminKey { get; set; }
        public string filtername { get; set; }
        public string[] filtervalue { get; set; }
        public string index1 { get; set; }
        public readonly string dataVersion = "v1.0";
    }
}
