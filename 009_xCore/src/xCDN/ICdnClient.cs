#pragma warning disable 108, 114, 162, 219, 169, 105, 109

namespace xCore.xCDN
{
	/// <summary>
	/// Interface For The Base CDN Implementation
	/// </summary>
	public interface ICdnClient
	{
		
		/// <summary>
		/// Downloads the asset specified
		/// </summary>
		/// <returns>The asset as a byte array</returns>
		byte[] DownloadBytes(string path);
		
		/// <summary>
		/// Downloads the asset specified
		/// </summary>
		/// <returns>The asset as a string</returns>
		string DownloadString(string path);
		
	}
	
}
#pragma warning restore 108, 114, 162, 219, 169, 105, 109
