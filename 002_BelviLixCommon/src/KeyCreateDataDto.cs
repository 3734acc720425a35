/*
 * Key-creation payload that adds a server IP whitelist and a description to the base fields.
 */
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public class KeyCreateDataDto : BaseKeyCreateDataDto
{
	/// <summary>
	/// In JSON this is written as "WhiteList_ServerIPs".
	/// </summary>
	[JsonPropertyName("WhiteList_ServerIPs")]
	public string WhiteListServerIPs { get; set; }

	public string KeyDescription { get; set; }
}
