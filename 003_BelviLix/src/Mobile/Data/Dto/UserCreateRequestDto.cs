/*
 * User creation request: the admin fields from the base plus an email and key data.
 */
namespace BelviLix.Mobile.Data.Dto
{
    public class UserCreateRequestDto : KeyCreateBaseRequestDto
    {
        public string email { get; set; }
        public CreateKeyBaseDataDto data { get; set; }
    }
}
