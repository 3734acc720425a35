/*
 * Key creation request. CreateKeyBaseDataDto holds type, index and role, CreateKeyDataDto adds a
 * server whitelist and a description, and the request wraps this with the admin fields.
 */
namespace BelviLix.Mobile.Data.Dto
{
    public class KeyCreateRequestDto : KeyCreateBaseRequestDto
    {
        public CreateKeyDataDto data { get; set; }
    }

    public class CreateKeyDataDto : CreateKeyBaseDataDto
    {
        public string WhiteList_ServerIPs { get; set; }
        public string keyDescription { get; set; }
    }

    public class CreateKeyBaseDataDto {
        public string keytype { get; set; }
        public string index1 { get; set; }
        public string role { get; set; }
    }
}
