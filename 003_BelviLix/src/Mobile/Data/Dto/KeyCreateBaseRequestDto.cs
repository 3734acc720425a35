/*
 * Base for create requests: an admin key, a business name and a fixed data version.
 */
namespace BelviLix.Mobile.Data.Dto
{
    public class KeyCreateBaseRequestDto
    {
        public string adminkey { get; set; }
        public string businessname { get; set; }
        public readonly string dataVersion = "v1.0";
    }
}
