using Acr.UserDialogs;
using BelviLix.Common;
using BelviLix.Data.DataProvider;
using CBA.Core.Common;
using Autofac;
using AutoMapper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static BelviLix.Common.ConstantManager;

namespace BelviLix
{
    /// <summary>
    /// All behaviour comes from the generic base bound to CountryPickerViewModel; this page adds no
    /// members.
    /// </summary>
    public class CountryPickerPage : BindableNavigablePage<CountryPickerViewModel>
    {
    }
}
