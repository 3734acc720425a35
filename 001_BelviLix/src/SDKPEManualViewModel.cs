/*
 * Declares a class whose only member is an empty parameterless constructor.
 */
using BelviLix.Domain.Models;
using Xamarin.Forms;

namespace BelviLix
{
	public class SDKPEManualViewModel
	{
		public SDKPEManualViewModel()
		{
		}
	}
}
