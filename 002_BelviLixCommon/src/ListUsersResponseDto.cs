/*
 * User-list response whose data dictionary maps each string key to a UserDto entry.
 */
namespace BelviLix.Common;

using System.Collections.Generic;
using System.Text.Json.Serialization;

public class ListUsersResponseDto : BaseKeyManagementRespone
{
	public Dictionary<string, UserDto> data { get; set; }
}
