/*
 * Key list entry; it adds nothing to BaseKeyInfoDto.
 */
namespace BelviLix.Common;

public class KeyDto : BaseKeyInfoDto
{
}
