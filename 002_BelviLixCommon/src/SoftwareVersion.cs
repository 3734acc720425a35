/*
 * Wraps the software version string that ConfigureWith stores, converting implicitly to and from
 * plain strings.
 */
namespace BelviLix.Common
{
	public class SoftwareVersion
	{
		public string Value { get; private set; }
		public SoftwareVersion(string value) {
			Value = value;
		}
		public static implicit operator string(SoftwareVersion softwareVersion) { return softwareVersion.Value; }
		public static implicit operator SoftwareVersion(string value) { return new SoftwareVersion(value); }
	}
}
