/*
 * Base for creation requests, adding a business name to the admin key and settings version.
 */
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public class BaseKeyCreateRequestDto : BaseKeyManagementRequestDto
{
	public string BusinessName { get; set; }
}
