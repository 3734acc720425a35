/*
 * Key-list response whose data dictionary maps each string key to a KeyDto entry.
 */
namespace BelviLix.Common;

using System.Collections.Generic;
using System.Text.Json.Serialization;

public class ListKeysResponseDto : BaseKeyManagementRespone
{
	public Dictionary<string, KeyDto> data { get; set; }
}
