/*
 * Key details type; it adds nothing to BaseKeyDetailsDto.
 */
namespace BelviLix.Common;

public class KeyDetailsDto : BaseKeyDetailsDto
{
}
