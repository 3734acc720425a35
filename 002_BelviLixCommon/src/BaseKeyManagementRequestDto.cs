/*
 * Base for key-management requests, carrying the settings version and the admin credential.
 */
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public class BaseKeyManagementRequestDto
{
	private const string adminKey = "adminKey";

	public string SettingsVersion { get; set; }

	/// <summary>
	/// The attribute maps the C# name AdminKey_v1 to the JSON name "adminKey".
	/// </summary>
	[JsonPropertyName(adminKey)]
	public string AdminKey_v1 { get; set; }
}
