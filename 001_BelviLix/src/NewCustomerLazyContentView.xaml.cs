/*
 * A lazy view subclass whose constructor only sets its padding to zero.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AutoMapper;
using BelviLix;

namespace BelviLix
{
    public class NewCustomerLazyContentView : ALazyView
    {
        public NewCustomerLazyContentView()
        {
            Padding = new Thickness(0);
        }
    }
}
