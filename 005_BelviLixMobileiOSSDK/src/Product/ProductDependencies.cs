/*
 * An empty class whose constructor does nothing and registers nothing.
 */
using Autofac;
using BelviLix.Common;
using BelviLix.Mobile.Common.SDK;
using Xamarin.Forms;

namespace BelviLix.Mobile.iOS.SDK.Product
{
    public class ProductDependencies
    {
        public ProductDependencies()
        {
        }
    }
}
