/*
 * Record options that combine a given primary key with the software name, software version and
 * table name read from KvciCommon.GalnelorTableNameCurrent.
 */
namespace BelviLix.Common;

public class GalnelorBaseRecordOptionsDto
{
	public string PrimaryKey { get; }

	public readonly string SoftwareName;

	public readonly string SoftwareVersion;

	public readonly string TableName;

	public GalnelorBaseRecordOptionsDto(string primaryKey)
	{
		this.PrimaryKey = primaryKey;

		this.SoftwareName = KvciCommon.GalnelorTableNameCurrent?.SoftwareName;

		this.SoftwareVersion = KvciCommon.GalnelorTableNameCurrent?.SoftwareVersion;

		// Interpolation turns a null current table or name into an empty string, so TableName is
		// never null while the software fields can be.
		this.TableName = $"{KvciCommon.GalnelorTableNameCurrent?.TableName}";
	}
}
