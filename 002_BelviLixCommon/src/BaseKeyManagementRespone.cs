/*
 * Base for key-management responses, reusing BaseResponse storage but exposing its error,
 * reference number and result under lowercase JSON names.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public class BaseKeyManagementRespone : BaseResponse
{
	/// <summary>
	/// Each override only forwards to the base property, so the stored value is shared and only the
	/// wire name changes.
	/// </summary>
	[JsonPropertyName("errormessage")]
	public override string Error { get => base.Error; set => base.Error = value; }

	[JsonPropertyName("refnum")]
	public override string RefNum { get => base.RefNum; set => base.RefNum = value; }

	[JsonPropertyName("result")]
	public override string Result { get => base.Result; set => base.Result = value; }
}
