using Autofac;
using BelviLix.Common;
using BelviLix.Mobile.Common.SDK;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace BelviLix.Mobile.iOS.SDK.Product
{
    public class ProductDependencies
    {
        public ProductDependencies()
        {
        }
    }
}
