/*
 * Ties the back button to whether the content frame is visible, and toggles a phone-number
 * tooltip. A PropertyChanged handler on FrameWithContent watches only for IsVisible changes and
 * swaps BackButtonBehavior each time.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class PaymentSiteTextPopupPage : IKeyboardHandler
    {
        private void FrameWithContent_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes on the frame are ignored, so the behavior gets replaced only
            // when visibility changes.
            if(e.PropertyName == nameof(FrameWithContent.IsVisible)) {
                if (FrameWithContent.IsVisible == true)
                {

                    // While the frame is open, pressing back closes the frame instead of leaving
                    // the page. Hiding the frame then fires this handler again, and that run takes
                    // the else branch.
                    BackButtonBehavior = new BackButtonBehavior() { Command = new Command((p)=> { 
                        FrameWithContent.IsVisible = false; 
                    })};

                    // Busy is cleared once the frame appears.
                    ViewModel.Busy = false;
                }
                else 
                {

                    // With the frame hidden, the back button is disabled altogether.
                    BackButtonBehavior = new BackButtonBehavior() { IsEnabled = false };
                }

            }  
            
        }

        

        private void TooltipMessageFrame_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            
        }

        private void HandlePhoneNumberTooltipTap(object sender, EventArgs e)
        {
            TooltipMessageFrame.IsVisible = !TooltipMessageFrame.IsVisible;
        }

        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            
        }
    }
}
