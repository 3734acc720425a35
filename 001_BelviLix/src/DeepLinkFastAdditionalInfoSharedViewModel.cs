/*
 * Additional-info view model for the fast deep-link flow. Its handler copies AdditionalData from
 * each new set of deep-link parameters.
 */
using BelviLix.Mobile.Common.Entities;
using BelviLix.Common;
using BelviLix.Mobile.Framework;
using BelviLix.Mobile.ViewModel;
using BelviLix.Utility;

namespace BelviLix
{
	public partial class DeepLinkFastAdditionalInfoSharedViewModel : AdditionalInfoSharedViewModel
	{
		private readonly IDeepLinkFastKickstarter Kickstarter;
		private void Kickstarter_OnNewDeepLinkParameters(DeepLinkFastParameters newArguments)
		{
			AdditionalData = newArguments.AdditionalData;
		}




		#region ViewForm Lifecycle Management

		public override void OnManagedDispose()
		{
			// Detaches the handler only when Kickstarter is set, so disposal works without one.
			if (Kickstarter != null)
				Kickstarter.OnNewDeepLinkParameters -= Kickstarter_OnNewDeepLinkParameters;
		}
		#endregion //ViewForm Lifecycle Management
	}
}
