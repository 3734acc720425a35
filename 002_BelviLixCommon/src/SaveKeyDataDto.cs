/*
 * Key-save payload that adds a server IP whitelist and a description to the shared save fields.
 */
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public class SaveKeyDataDto : BaseSaveKeyDataDto
{
	[JsonPropertyName("WhiteList_ServerIPs")]
	public string WhiteListServerIPs { get; set; }
	public string KeyDescription { get; set; }
}
