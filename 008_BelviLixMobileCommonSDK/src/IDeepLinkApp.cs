/*
 * Adds to the app contract an asynchronous call that stops a transaction.
 */
using BelviLix.Common;
using BelviLix.Mobile.Data;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Threading.Tasks;

namespace BelviLix.Mobile.Common.SDK
{
	public interface IDeepLinkApp : IApp
	{
		public Task StopTransactionAsync();
	}
}
