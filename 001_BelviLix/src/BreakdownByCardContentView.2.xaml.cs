/*
 * Content view bound to a BreakdownByCardViewModel; its constructor only loads the compiled XAML,
 * so layout and bindings live in the markup, not here.
 */
using BelviLix.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Common.Localization;
using BelviLix.Common.Enums;
using System.Reactive;
using Acr.UserDialogs;
using BelviLix.Common.Exceptions;
using BelviLix.Common.Helpers;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BreakdownByCardContentView : BindableContentView<BreakdownByCardViewModel>
    {
        public BreakdownByCardContentView()
        {
            InitializeComponent();
        }
    }
}
