/*
 * User-save request that wraps a SaveUserDataDto payload with the admin fields.
 */
namespace BelviLix.Common;

public class SaveUserRequestDto : BaseKeyManagementRequestDto
{
	public SaveUserDataDto Data { get; set; }
}
