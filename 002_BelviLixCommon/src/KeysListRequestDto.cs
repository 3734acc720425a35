/*
 * Concrete key-list request; it adds nothing to the abstract list base.
 */
namespace BelviLix.Common;

public class KeysListRequestDto : BaseKeysListRequestDto
{
}
