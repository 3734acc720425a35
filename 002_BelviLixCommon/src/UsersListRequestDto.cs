/*
 * Concrete user-list request; it adds nothing to the abstract list base.
 */
namespace BelviLix.Common;

public class UsersListRequestDto : BaseKeysListRequestDto
{
}
