/*
 * Key-save request that wraps a SaveKeyDataDto payload with the admin fields.
 */
namespace BelviLix.Common;

public class SaveKeyRequestDto : BaseKeyManagementRequestDto
{
	public SaveKeyDataDto Data { get; set; }
}
