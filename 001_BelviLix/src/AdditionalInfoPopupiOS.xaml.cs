/*
 * Popup page bound to AdditionalInfoPopupViewModel that receives keyboard height and open or
 * closed notifications but does nothing with them.
 */
using BelviLix.Common;
using BelviLix.Data.DataProvider;
using Autofac;
using AutoMapper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FrameXam = Xamarin.Forms.Frame;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class AdditionalInfoPopupiOS : BindablePopupPage<AdditionalInfoPopupViewModel>, IKeyboardHandler
    {
        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
        }
    }
}
