/*
 * Abstract base for detail lookups, naming the key and settings version to query.
 */
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public abstract class BaseKeyDetailsRequestDto
{
	public string SettingsVersion { get; set; }

	public string Key { get; set; }
}
