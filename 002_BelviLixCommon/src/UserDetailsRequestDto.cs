/*
 * Concrete user-details request; it adds nothing to the abstract base.
 */
namespace BelviLix.Common;

public class UserDetailsRequestDto : BaseKeyDetailsRequestDto
{
}
