/*
 * User-deletion request that carries the target user's details as its payload.
 */
namespace BelviLix.Common;

public class UserDeleteRequestDto : BaseKeyManagementRequestDto
{
	public UserDetailsDto Data { get; set; }
}
