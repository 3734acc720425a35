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
		public void CloseApplication() {
			// Exit runs on a separate task, so CloseApplication returns without waiting for it.
			Task.Factory.StartNew(() => {
				System.Environment.Exit(0);
			});
		}
	}
}
