/*
 * Generic response that adds a typed Data payload to the BaseResponse fields.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public class BaseKeyResponseDto<T> : BaseResponse
{
	public T Data { get; set; }
}
