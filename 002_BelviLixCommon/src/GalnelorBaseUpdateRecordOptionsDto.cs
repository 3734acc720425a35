/*
 * Update options for one record: a primary key, a revision, attributes to remove and optional new
 * attribute values. The software name, software version and table name are copied from
 * KvciCommon.GalnelorTableNameCurrent at construction.
 */
namespace BelviLix.Common;

using System.Collections.Generic;
using System.Text.Json.Serialization;

public class GalnelorBaseUpdateRecordOptionsDto : INeedSourceGeneratorWithSTJ
{
	public string PrimaryKey { get; }

	public int Revision { get; set; }

	public string[] AttributesToRemove { get; set; }

	public Dictionary<string, string>? Data { get; set; }

	public readonly string SoftwareName;

	public readonly string SoftwareVersion;

	public readonly string TableName;

	/// <summary>
	/// The readonly fields are set only here, so later changes to the current table settings do not
	/// affect an instance that already exists.
	/// </summary>
	public GalnelorBaseUpdateRecordOptionsDto(string primaryKey)
	{
		this.PrimaryKey = primaryKey;

		this.SoftwareName = KvciCommon.GalnelorTableNameCurrent?.SoftwareName;

		this.SoftwareVersion = KvciCommon.GalnelorTableNameCurrent?.SoftwareVersion;

		// Interpolating a null value yields an empty string, so TableName is never null.
		this.TableName = $"{KvciCommon.GalnelorTableNameCurrent?.TableName}";
	}
}
