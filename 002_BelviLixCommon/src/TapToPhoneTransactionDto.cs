/*
 * A distinct type with no members beyond those it inherits from CreateTransactionDto.
 */
using BelviLix.Mobile.Data.Dto;
using System.Text.Json.Serialization;

namespace BelviLix.Common;

public class TapToPhoneTransactionDto : CreateTransactionDto
{
}
