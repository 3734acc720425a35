/*
 * Key-creation request that pairs the admin and business fields with a KeyCreateDataDto payload.
 */
namespace BelviLix.Common;

public class KeyCreateRequestDto : BaseKeyCreateRequestDto
{
	public KeyCreateDataDto Data { get; set; }
}
