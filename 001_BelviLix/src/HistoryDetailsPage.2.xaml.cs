/*
 * Builds and places a disclaimer element on the history details page whenever the view model
 * raises ShowDisclaimer. The handler is attached and detached through the base class's subscribe
 * and unsubscribe hooks. For each disclaimer type the handler builds a message label and a small
 * info icon. It wires their taps to show a frame message anchored on one of them. It then inserts
 * the label (or its wrapper) or the icon at index 2 of the section that matches the type.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using static BelviLix.HistoryDetailsViewModel;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryDetailsPage : BindableNavigablePage<HistoryDetailsViewModel>
    {
        protected override void SubscribeToViewModel()
        {
            base.SubscribeToViewModel();

            ViewModel.ShowDisclaimer += ViewModel_ShowDisclaimer;
        }

        protected override void UnsubscribeFromViewModel()
        {
            base.UnsubscribeFromViewModel();

            // Mirrors the += in SubscribeToViewModel, so repeated subscribe and unsubscribe cycles
            // do not stack handlers.
            ViewModel.ShowDisclaimer -= ViewModel_ShowDisclaimer;

        }

        void ViewModel_ShowDisclaimer(DisclaimerType type, string msg)
        {
            // Both locals are captured by the tap lambdas before they get a value; the lambdas run
            // only on a tap, after this method has assigned them, so they read the final values.
            View labelDisclaimer = null;
            View icon = null;
            var label = new Label()
            {
                Text = msg,
                FontSize = 14,
                TextColor = Color.FromHex("#695D46"),
                FontFamily = "Avenir-Roman",
            };
            // The 16x16 grid holds the tap recognizer around the 8x8 image, which gives a larger
            // tap target than the image alone.
            Grid image = new Grid()
            {
                HeightRequest = 16,
                WidthRequest = 16,

                Children =
                {
                    new Image()
                    {
                        HeightRequest = 8,
                        WidthRequest = 8,
                        Aspect = Aspect.Fill,
                        Source = "ic_amount_info",
                        Margin = 0
                    },

                },
                GestureRecognizers =
               {
                    new TapGestureRecognizer
                    {
                         // On an icon tap, PartialVoid shows a left frame on the label wrapper
                         // with 14 top padding, NonCompliant shows a fixed-text left frame on the
                         // icon, and ReceiptSignature shows a normal frame on the icon; any other
                         // type falls through to a normal frame on the label.
                         Command = new Command(() =>
                         {
                             if(type == DisclaimerType.PartialVoid)
                             {
                                this.AddLeftFrameMessage(labelDisclaimer ?? label,PlatformText.PartialVoidTransactionMessage,PartialVoidMessageFrame,topPadding: 14);
                                return;
                             }
                             if(type == DisclaimerType.NonCompliant)
                             {
                                this.AddLeftFrameMessage(icon,"Debit cards currently not supported",NonComplianceMessageFrame);
                                return;
                             }
                             if(type == DisclaimerType.ReceiptSignature)
                             {
                                this.AddNormalFrameMessage(icon,msg,ReceiptSignatureMessageFrame);
                                return;
                             }
                            this.AddNormalFrameMessage(labelDisclaimer ?? label,msg,PartialVoidMessageFrame);
                         })
                   }
               }
            };
            // Assigned after the initializer because the grid's own tap lambda reads icon.
            icon = image;

            if (type == DisclaimerType.PartialVoid)
            {
                // Only PartialVoid wraps the label; every other type leaves labelDisclaimer null,
                // which is why the taps use labelDisclaimer ?? label.
                labelDisclaimer = new Grid()
                {
                    Children =
                    {
                        label
                    },
                    GestureRecognizers =
                    {
                        new TapGestureRecognizer
                        {
                             Command = new Command(() =>
                             {
                                this.AddLeftFrameMessage(labelDisclaimer ?? label,PlatformText.PartialVoidTransactionMessage,PartialVoidMessageFrame,topPadding: 14);
                                return;
                             })
                       }
                   }
                };
            }

            // Tapping the label anchors the frame on the icon, or on the label itself for transaction
            // signatures; partial void matches neither branch
            // here, so it relies on the wrapper's own tap.
            label.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    if (type == DisclaimerType.NonCompliant)
                    {
                        this.AddLeftFrameMessage(image, "Debit cards currently not supported", NonComplianceMessageFrame);
                        return;
                    }
                    if (type == DisclaimerType.TransactionSignature || type == DisclaimerType.ReceiptSignature)
                    {
                        // For TransactionSignature, labelDisclaimer is null, so the frame anchors
                        // on the label itself; ReceiptSignature anchors on the icon.
                        this.AddNormalFrameMessage(type == DisclaimerType.TransactionSignature ? labelDisclaimer ?? label : image, msg, ReceiptSignatureMessageFrame);
                        return;
                    }

                })
            });
            // Label-style types insert the label or its wrapper, and icon-style types insert the
            // icon; a type matching none of the four branches inserts nothing.
            if (type == DisclaimerType.TransactionSignature) this.InsertAtTransactionSignatureIndex(2, labelDisclaimer ?? label);
            else if (type == DisclaimerType.PartialVoid) this.InsertAtPartialVoidIndex(2, labelDisclaimer ?? label);
            else if (type == DisclaimerType.ReceiptSignature) this.InsertAtReceiptSignatureIndex(2, image);
            else if (type == DisclaimerType.NonCompliant) this.InsertAtNonComplianceIndex(2, image);
        }
    }
}
