namespace BelviLix
{
	public partial class NewSwipePage : BindableNavigablePage<AbstractVP3300ViewModel>
	{
	}
}
