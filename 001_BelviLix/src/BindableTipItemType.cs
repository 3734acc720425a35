/*
 * Kinds of tip entry: amount, percentage, none, custom label or amount.
 */
namespace BelviLix
{
    #region Enums

    public enum BindableTipItemType
    {
        AmountTipOption,
        PercentageTipOption,
        NoTip,
        CustomTipLabel,
        CustomTipAmount
    }

    #endregion
}
