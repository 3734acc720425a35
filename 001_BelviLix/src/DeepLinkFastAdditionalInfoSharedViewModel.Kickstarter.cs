using BelviLix.Domain.Args;
using BelviLix.Domain.Services;

namespace BelviLix
{
	/// <summary>
	/// The additional info screen of the fast deep link: it hears each new set of link parameters
	/// from the kickstarter and fills its fields (e-mail, phone, invoice) from the link's data.
	/// </summary>
	public partial class DeepLinkFastAdditionalInfoSharedViewModel
	{
		public DeepLinkFastAdditionalInfoSharedViewModel(
			IPortalFlagsCache portalFlagsCache,
			ITransactionCustomLabelsCache customLabelsCache,
			ITransactionRequiredFieldsCache requiredFieldsCache,
			IDeepLinkFastKickstarter kickstarter)
			: base(portalFlagsCache, customLabelsCache, requiredFieldsCache)
		{
			Kickstarter = kickstarter;
			Kickstarter.OnNewDeepLinkParameters += Kickstarter_OnNewDeepLinkParameters;
		}

		private IBaseTransactionArgs AdditionalData
		{
			set
			{
				if (value != null)
					Prefill(value);
			}
		}
	}
}
