namespace BelviLix;

public partial class SDKTransactionProcessedPage : BindableNavigablePage<TransactionProcessedViewModel>
{}
