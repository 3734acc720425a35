/*
 * User-creation payload; it adds nothing to BaseKeyCreateDataDto.
 */
namespace BelviLix.Common;

public class UserCreateDataDto : BaseKeyCreateDataDto
{
}
