/*
 * Single-key response whose Data payload is a KeyDetailsDto.
 */
namespace BelviLix.Common;

public class KeyResponseDto : BaseKeyResponseDto<KeyDetailsDto>
{
}
