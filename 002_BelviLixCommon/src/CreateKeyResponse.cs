/*
 * Reply to a key-creation call; it inherits the created key and the result fields unchanged.
 */
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public class CreateKeyResponse : BaseCreateKeyResponse
{
}
