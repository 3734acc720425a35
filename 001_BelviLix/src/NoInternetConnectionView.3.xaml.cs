/*
 * A view bound to NoInternetConnectionViewModel that handles each keyboard event by calling
 * MayAdjustMainContentTopMargin and then MayAdjustPopupHelperTopMargin, without using the reported
 * height or open flag.
 */
#pragma warning disable CS9269

#pragma warning disable XC0022

#nullable disable

namespace BelviLix
{
    public partial class NoInternetConnectionView :
                          global::BelviLix.BindableContentView<global::BelviLix.NoInternetConnectionViewModel>,
                          IKeyboardHandler
    {
        public NoInternetConnectionView()
		{
			this.InitializeComponent();
		}

		public void OnKeyboardEvent(
		double keyboardHeight,
		bool keyboardOpen)
		{
            this.MayAdjustMainContentTopMargin();
			this.MayAdjustPopupHelperTopMargin();
		}


    }
}
