namespace BelviLix;

public partial class HistoryDetailsPage : BindableNavigablePage<HistoryDetailsViewModel>
{
}
