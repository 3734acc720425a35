/*
 * Short key summary (role, type, description and master-key flag), used as the values of
 * ListKeysResponseDto.
 */
namespace BelviLix.Mobile.Data.Dto
{
    public class KeyDto
    {
        public string Role { get; set; }
        public string KeyType { get; set; }
        public string KeyDescription { get; set; }
        public bool IsMasterKey { get; set; }
    }
}
