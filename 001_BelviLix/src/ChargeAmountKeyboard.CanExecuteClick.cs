namespace BelviLix
{
    public partial class ChargeAmountKeyboard
    {
        /// <summary>
        /// False lets no key press through to the keys.
        /// </summary>
        public bool CanExecuteClick
        {
            set => InputTransparent = !value;
        }
    }
}
