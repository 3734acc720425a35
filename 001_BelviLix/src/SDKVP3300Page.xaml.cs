namespace BelviLix;

public partial class SDKVP3300Page : BindableNavigablePage<AbstractVP3300ViewModel>
{
}
