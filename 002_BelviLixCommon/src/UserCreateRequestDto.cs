/*
 * User-creation request that adds an email address and a UserCreateDataDto payload to the creation
 * fields.
 */
namespace BelviLix.Common;

public class UserCreateRequestDto : BaseKeyCreateRequestDto
{
	public UserCreateDataDto Data { get; set; }
	public string Email { get; set; }
}
