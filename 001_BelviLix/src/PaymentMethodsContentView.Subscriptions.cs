using System.Reactive.Disposables;

namespace BelviLix
{
    public partial class PaymentMethodsContentView
    {
        /// <summary>
        /// The view's subscriptions to its view model; they end when the view gets another one.
        /// </summary>
        CompositeDisposable Disposables { get; } = new CompositeDisposable();

        /// <summary>
        /// Subscribes the view to each view model it is given.
        /// </summary>
        void InitComponent()
        {
            BindingContextChanged += (sender, e) =>
            {
                Disposables.Clear();
                if (ViewModel != null)
                    SubscribeToViewModel();
            };
        }
    }
}
