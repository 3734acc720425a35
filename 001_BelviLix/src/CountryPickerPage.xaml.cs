/*
 * Navigable country-picker page that passes its injected CountryPickerViewModel to the base page,
 * then builds its XAML layout.
 */
using Acr.UserDialogs;
using BelviLix.Common;
using Autofac;
using AutoMapper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CountryPickerPage : BindableNavigablePage<CountryPickerViewModel>
    {
        public CountryPickerPage(CountryPickerViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
