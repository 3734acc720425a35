/*
 * Single-user response whose Data payload is a UserDetailsDto.
 */
namespace BelviLix.Common;

public class UserResponseDto : BaseKeyResponseDto<UserDetailsDto>
{
}
