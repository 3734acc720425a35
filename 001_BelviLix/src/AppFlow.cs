namespace BelviLix
{
    /// <summary>
    /// Where a new card transaction was started in the app: the transactions tab, or quick charge
    /// (the amount typed first).
    /// </summary>
    public enum AppFlow
    {
        NewCardTransactionInTransactionsTab,
        NewCardTransactionInQuickCharge
    }

    public static class AppFlowExtensions
    {
        public static bool isIn(this AppFlow flow, params AppFlow[] flows) => System.Array.IndexOf(flows, flow) >= 0;
    }
}
