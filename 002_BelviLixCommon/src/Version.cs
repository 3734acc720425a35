/*
 * Wraps the version string that ConfigureWith stores, so plain strings can stand in for it and
 * back.
 */
namespace BelviLix.Common
{
	public class Version
	{
		public string Value { get; private set; }

		public Version(string value) {
			Value = value;
		}

		public static implicit operator string(Version version) { return version.Value; }
		public static implicit operator Version(string value) { return new Version(value); }
	}
}
