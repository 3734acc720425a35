namespace BelviLix
{
    /// <summary>
    /// The manual form's nav-bar texts for switching between card and check.
    /// </summary>
    public static class UiStrings
    {
        public const string DEBIT_TRANSACTION = "Debit Transaction";
        public const string CREDIT_TRANSACTION = "Credit Transaction";
        public const string USE_CREDIT_CARD = "Use Credit Card";
        public const string USE_ECHECK = "Use eCheck";
    }
}
