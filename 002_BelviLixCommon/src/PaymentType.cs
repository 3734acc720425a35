/*
 * Payment kinds with aliases sharing values. Is gives false for null and otherwise compares
 * values, so CreditCard matches CC.
 */
namespace BelviLix.Common
{
	public enum PaymentType
	{
		CC,
		Check,
		Ebtfs,
		Ebtcb,
		Gift,
		Fraud,
		// the names the domain and app use
		CreditCard = CC,
		EbtFoodStamps = Ebtfs,
		EbtCashBenefits = Ebtcb,
		GiftId = Gift
    
	}

    public static class PaymentTypeExtensions
    {
        public static bool Is(this PaymentType? type, PaymentType val)
        {
            return type.HasValue && type == val;
        }
    }
}
