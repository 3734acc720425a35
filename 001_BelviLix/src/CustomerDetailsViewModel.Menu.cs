using System.Reactive.Subjects;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class CustomerDetailsViewModel
    {
        /// <summary>
        /// A payment method's options menu to show, with the control it opens from.
        /// </summary>
        public Subject<(View, IBindablePaymentMethod)> ShowPaymentMethodOptionsMenu { get; } = new Subject<(View, IBindablePaymentMethod)>();
    }
}
