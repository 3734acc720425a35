/*
 * Holds the common payload fields for creating a key or a user; the derived types add their own
 * extras.
 */
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public class BaseKeyCreateDataDto
{
	public string KeyType { get; set; }

	public string Index1 { get; set; }

	public string Role { get; set; }
}
