using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// The amount as the newer keyed form (AbstractManualViewModel) reads and sets it.
    /// </summary>
    public partial class ChargeAmountViewModel
    {
        public Amount Amount
        {
            get => new Amount(AmountNumeric);
            set => AmountNumeric = value?.Value ?? 0;
        }

        public bool IsValid => AmountNumeric > 0;
    }
}
