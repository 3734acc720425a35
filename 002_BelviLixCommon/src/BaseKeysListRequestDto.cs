/*
 * Abstract base for list requests, adding a filter name, optional filter values and Index1 to the
 * admin request fields.
 */
using System.Text.Json.Serialization;

namespace BelviLix.Common;

using System.Text.Json.Serialization;

public abstract class BaseKeysListRequestDto : BaseKeyManagementRequestDto
{
	public string FilterName { get; set; }

	public string[]? FilterValue { get; set; }

	public string Index1 { get; set; }
}
