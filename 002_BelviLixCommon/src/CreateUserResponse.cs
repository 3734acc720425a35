/*
 * Reply to a user-creation call, with the same shape as the key-creation reply.
 */
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public class CreateUserResponse : BaseCreateKeyResponse
{
}
