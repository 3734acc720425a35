/*
 * User-save payload that adds a modification stamp, a description and an email address to the
 * shared save fields.
 */
namespace BelviLix.Common;

using System.Text.Json.Serialization;

public class SaveUserDataDto : BaseSaveKeyDataDto
{
	/// <summary>
	/// The two DDB properties use underscored JSON names such as "DDB_ModifiedDate".
	/// </summary>
	[JsonPropertyName("DDB_ModifiedDate")]
	public string DDBModifiedDate { get; set; }

	[JsonPropertyName("DDB_ModifiedBy")]
	public string DDBModifiedBy { get; set; }

	public string KeyDescription { get; set; }

	public string EmailAddress { get; set; }
}
