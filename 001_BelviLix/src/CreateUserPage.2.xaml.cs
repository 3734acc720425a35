/*
 * Shows a tooltip frame about user emails and keeps the view model's IsToolTipVisible flag in step
 * with it. A tap subscribes to the frame's property changes and then adds the frame. Once the
 * frame reports IsShown at full opacity, the flag is set and the handler detaches itself. Any
 * scroll clears the flag again.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using System.ComponentModel;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateUserPage : BindableNavigablePage<CreateUserViewModel>
    {
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
        void TooltipMessageFrame_PropertyChanged(System.Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsShown" && sender is View view && view.Opacity == 1
                && ViewModel is CreateUserViewModel viewModel)
            {
                viewModel.IsToolTipVisible = true;
                // Detaching after the first match stops later IsShown changes from setting the
                // flag again; ShowTooltipMessageFrame reattaches the handler on each tap.
                view.PropertyChanged -= TooltipMessageFrame_PropertyChanged;
            }
        }

        void Scroll_Scrolled(System.Object sender, ScrolledEventArgs e)
        {
            if (ViewModel is CreateUserViewModel viewModel)
            {
                viewModel.IsToolTipVisible = false;
            }
        }

        void emailsTooltiClick(System.Object sender, System.EventArgs e)
        {
            ShowTooltipMessageFrame(emailsTooltip, "Once created, add users email(s) to account checkout emails.");
        }

        void ShowTooltipMessageFrame(View tooltipFrame,string message)
        {
            // Subscribing before AddLeftFrameMessage lets the handler see an IsShown change that
            // showing the frame may raise.
            tooltipFrame.PropertyChanged += TooltipMessageFrame_PropertyChanged;
            this.AddLeftFrameMessage(tooltipFrame, message, "#B14F00", "#FFEE8A", topPadding: 30, isBottomView: true);

        }

    }
}
