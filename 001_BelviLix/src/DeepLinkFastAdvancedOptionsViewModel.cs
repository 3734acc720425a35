/*
 * Advanced-options view model for the fast deep-link flow. Its handler ignores new deep-link
 * parameters.
 */
using BelviLix.Mobile.Common.Entities;
using BelviLix.Common;
using BelviLix.Mobile.Framework;
using BelviLix.Mobile.ViewModel;
using BelviLix.Utility;

namespace BelviLix
{
	public class DeepLinkFastAdvancedOptionsViewModel : AdvancedOptionsViewModel
	{
		private readonly IDeepLinkFastKickstarter Kickstarter;
		private void Kickstarter_OnNewDeepLinkParameters(DeepLinkFastParameters newArguments)
		{

		}




		#region ViewForm Lifecycle Management

		public override void OnManagedDispose()
		{
			// Unsubscribes only when Kickstarter is not null.
			if (Kickstarter != null)
				Kickstarter.OnNewDeepLinkParameters -= Kickstarter_OnNewDeepLinkParameters;
		}
		#endregion //ViewForm Lifecycle Management
	}
}
