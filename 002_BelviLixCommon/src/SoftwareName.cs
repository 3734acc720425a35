/*
 * Wraps a software name string with implicit conversions both ways; each conversion from a string
 * creates a new wrapper.
 */
namespace BelviLix.Common
{
	public class SoftwareName
	{
		public string Value { get; private set; }
		public SoftwareName(string value) {
			Value = value;
		}
		public static implicit operator string(SoftwareName softwareName) { return softwareName.Value; }
		public static implicit operator SoftwareName(string value) { return new SoftwareName(value); }
	}
}
