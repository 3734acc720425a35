/*
 * Keeps one process-wide configuration object, created on the first read of Instance, whose string
 * properties stay null until ConfigureWith and SetPrincipal fill them. ConfigureWith stores its
 * three wrapper arguments through their implicit string conversions, and Version here is this
 * namespace's wrapper type.
 */
namespace BelviLix.Common
{
	/// <summary>
	/// singleton client configuration containing software version, name, version for the SDK
	/// and API key.
	/// </summary>
	public class SDKConfiguration {
		private static SDKConfiguration _instance;
		public static SDKConfiguration Instance {
			get {
				if(_instance == null) {
					_instance = new SDKConfiguration();
				}
				return _instance;
			}
		}
		private SDKConfiguration() { }

		public void ConfigureWith(SoftwareVersion softwareVersion, Version version, SoftwareName softwareName) {
			xVersion = version;
			xSoftwareName = softwareName;
			xSoftwareVersion = softwareVersion;
		}

		public void SetPrincipal(string principal) {
			xKey = principal;
		}

		public string xKey { get; private set; }
		public string xVersion { get; private set; }
		public string xSoftwareName { get; private set; }
		public string xSoftwareVersion { get; private set; }
	}
}
