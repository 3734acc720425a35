/*
 * Concrete key-details request; it adds nothing to the abstract base.
 */
namespace BelviLix.Common;

public class KeyDetailsRequestDto : BaseKeyDetailsRequestDto
{
}
