/*
 * Key-deletion request that carries the target key's details as its payload.
 */
namespace BelviLix.Common;

public class KeyDeleteRequestDto : BaseKeyManagementRequestDto
{
	public KeyDetailsDto Data { get; set; }
}
