namespace BelviLix
{
    /// <summary>
    /// The new-transaction home screen: the amount and the transaction type (HomeChargeView).
    /// </summary>
    public class HomePage : BindableNavigablePage<HomeViewModel>
    {
        public HomePage(HomeViewModel vm) : base(vm)
        {
            Content = new HomeChargeView(vm);
        }
    }
}
