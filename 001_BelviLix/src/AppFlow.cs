namespace BelviLix
{
    /// <summary>
    /// Where a new card transaction was started in the app: the transactions tab, or quick charge
    /// (the amount typed first).
    /// </summary>
    public enum AppFlow
    {
        NewCardTransactionInTransactionsTab,
        NewCardTransactionInQuickCharge,
        // the keyed form's other openings: from nowhere named, and the token and check follow-ups it makes
        Unspecified,
        TokenTransaction,
        CheckTransaction
    }

    /// <summary>
    /// The arguments a screen opened by the flow starts with.
    /// </summary>
    public delegate void ProvideInitialArgsDelegate(ref BelviLix.Domain.Args.IBaseTransactionArgs args);

    public static class AppFlowExtensions
    {
        public static bool isIn(this AppFlow flow, params AppFlow[] flows) => System.Array.IndexOf(flows, flow) >= 0;

        static INavigationPage NavPage => DIContainer.Instance.Resolve<INavigationPage>();

        /// <summary>
        /// Leaves the flow's current screen.
        /// </summary>
        public static void NavigateBack(this AppFlow flow) => _ = NavPage.PopProviderAsync();

        /// <summary>
        /// Opens the flow's keyed form with the arguments the caller provides.
        /// </summary>
        public static async void NavigateTo(this AppFlow flow, ProvideInitialArgsDelegate provideInitialArgs)
        {
            BelviLix.Domain.Args.IBaseTransactionArgs args = null;
            provideInitialArgs?.Invoke(ref args);
            var resolver = DIContainer.Instance.Resolve<ViewModelResolver>();
            var saleViewModel = resolver.ResolveFromCurrentScope<SaleViewModel>(
                new Autofac.TypedParameter(typeof(BelviLix.Domain.Args.IBaseTransactionArgs), args));
            await NavPage.PushProviderAsync(DIContainer.Instance.Resolve<IPageResolver>().Resolve(saleViewModel));
        }
    }
}
