/*
 * Holds the shared payload for saving a key or user record, including its role, type and revision.
 */
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public class BaseSaveKeyDataDto
{
	public string Key2 { get; set; }

	public string Role { get; set; }

	/// <summary>
	/// In JSON this is written as "DDB_Revision" rather than by its C# name.
	/// </summary>
	[JsonPropertyName("DDB_Revision")]
	public int DDBRevision { get; set; }

	public int Index1 { get; set; }

	public string KeyType
	{
		get;
		set;
	}
}
