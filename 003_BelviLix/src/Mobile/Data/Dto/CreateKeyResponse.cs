/*
 * Adds the single key string this reply carries to the shared key response fields.
 */
namespace BelviLix.Mobile.Data.Dto
{
    public class CreateKeyResponse : KeyBaseResponse
    {
        public string key { get; set; }
    }
}
