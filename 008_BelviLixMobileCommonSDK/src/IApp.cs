/*
 * Defines an entry-screen user that also reacts asynchronously to entering the foreground.
 */
using BelviLix.Common;
using BelviLix.Mobile.Data;
using System.Threading.Tasks;
using Microsoft.Maui.Dispatching;

namespace BelviLix.Mobile.Common.SDK
{
	public interface IApp : IEntryScreenUser
	{
		System.Threading.Tasks.Task OnEnterForeground();
	}
}
