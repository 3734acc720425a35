/*
 * Holds the descriptive fields of one key or user entry; KeyDto and UserDto inherit them unchanged
 * for the list responses.
 */
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public class BaseKeyInfoDto
{
    public string Role { get; set; }

    public string KeyType { get; set; }

    public string KeyDescription { get; set; }

    public bool IsMasterKey { get; set; }

    public string EmailAddress { get; set; }
}
