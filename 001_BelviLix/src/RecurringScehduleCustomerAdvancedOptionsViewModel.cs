/*
 * Customer advanced-options view model for recurring schedules. It is identical to its base except
 * that it always marks itself as a customer transaction.
 */
namespace BelviLix
{
	public class RecurringScehduleCustomerAdvancedOptionsViewModel : CustomerAdvancedOptionViewModel
	{
		public RecurringScehduleCustomerAdvancedOptionsViewModel(
			TransactionDetailsViewModel transDetails,
			ShippingViewModel shipping,
			BillingViewModel billing,
			CustomFieldsViewModel customFields) : base(transDetails, shipping, billing, customFields)
		{
			IsCustomerTransaction = true;
		}
	}
}
