using System.Threading;
using System.Threading.Tasks;
using BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK
{
	/// <summary>
	/// Implementation for iOS of <see cref="ICloseApplicationService"/>
	/// </summary>
	public class iOSCloseApplicationService
		: ICloseApplicationService
	{
		/// <inheritdoc/>
		[System.Obsolete("Thread.CurrentThread.Abort is obsolete in net5.0 onwards")]
		public void CloseApplication() {
			Task.Factory.StartNew(() => {
				Thread.CurrentThread.Abort();
			});
		}
	}
}
