/*
 * Describes the reply to a key-creation call, adding the created key to the shared result fields.
 */
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public class BaseCreateKeyResponse : BaseKeyManagementRespone
{
	[JsonPropertyName("key")]
	public string Key { get; set; }
}
