/*
 * Shows the new-customer form in a scroll view, with the view model attached through
 * InitViewModel. Scrolling hides notifications. Help messages appear as popups that stay for three
 * seconds, and each popup's visibility sets whether it takes touches.
 */
using BelviLix.Controls;
using BelviLix.Helpers;
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	public partial class NewCustomerContentView : BindableContentView<NewCustomerViewModel>
	{
		#region Contructors

		public NewCustomerContentView()
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// ControlBindingContext gets the view model's ActionState, not the view model itself, and
		/// both properties are set in one tuple assignment.
		/// </summary>
		public void InitViewModel(NewCustomerViewModel vm) => (ViewModel, ControlBindingContext) = (vm, vm.ActionState);

		#region Private

		private void SetCommandOnControls()
		{
			ControlHelpers.InitControlCommand(ViewModel.ControlsCommends, ActionState, btnSave,
				"ThrottlingFiled", "ThrottlingGain", "InputSignalFile", "Device2", "Device3", "Device4",
				"InpHeadroom1", "InpHeadroom2", "InpThreshold1", "InpThreshold2");
		}

		private void TooltipMessageFrame_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(IsVisible))
			{
				var frame = sender as Frame;
				if (frame != null)
				{
					// While the popup is visible, touches pass through it to the controls beneath;
					// hiding it makes it take touches again.
					frame.InputTransparent = frame.IsVisible;
				}
			}
		}

		private void Scroll_Scrolled(object sender, ScrolledEventArgs e)
		{
			ViewModel.ViewState.HideAllNotification();
		}

		private async void ShowTooltipMessageFrame(View tooltipFrame, string message)
		{
			var popup = new TooltipMessageFrame(tooltipFrame, message);
			try
			{
				await _scroll.ScrollToAsync(tooltipFrame, ScrollToPosition.Start, true);
				// The handler is attached before IsVisible is set to true, so both showing and
				// hiding the popup change InputTransparent.
				popup.PropertyChanged += TooltipMessageFrame_PropertyChanged;
				Container.Children.Add(popup, LayoutOptions.Start, LayoutOptions.Start);
				popup.IsVisible = true;
				await Task.Delay(3000);
				popup.IsVisible = false;
				Container.Children.Remove(popup);
				popup.PropertyChanged -= TooltipMessageFrame_PropertyChanged;
			}
			catch (Exception ex)
			{
				// The method is async void, so no caller can await it; failures are logged here.
				Logger.LogError(ex);
			}
		}
		#endregion

		#endregion
	}
}
