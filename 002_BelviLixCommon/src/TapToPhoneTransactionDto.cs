using System.Text.Json.Serialization;

namespace BelviLix.Common;

public class TapToPhoneTransactionDto : CreateTransactionDto
{
}
