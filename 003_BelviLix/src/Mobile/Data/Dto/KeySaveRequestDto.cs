/*
 * Save request that sends the admin key, the editable base key fields and a fixed version.
 */
namespace BelviLix.Mobile.Data.Dto
{
    public class KeySaveRequestDto
    {
        public string adminKey { get; set; }
        public KeyDetailsBaseDto data { get; set; }
        public readonly string dataVersion = "v1.0";
    }
}
