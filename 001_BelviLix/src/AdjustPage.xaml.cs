/*
 * Hosts the adjust screen by passing the given AdjustViewModel to the bindable navigable base page
 * and loading its XAML.
 */
using Xamarin.Forms.Xaml;
using BelviLix.Domain.Models;
using BelviLix.Domain;
using BelviLix.Domain.Services;

namespace BelviLix
{
    //Adjust Bindable Page
    public partial class AdjustPage : BindableNavigablePage<AdjustViewModel>
	{
        public AdjustPage (AdjustViewModel vm) : base(vm)
		{
			InitializeComponent ();
		}
    }
}
