/*
 * Content view for the additional-info form, bound to AdditionalInfoPopupViewModel. The
 * constructor builds the XAML tree and then subscribes to property changes on the main grid and
 * the tooltip frame, but both handlers are empty. Tapping the SMS receipt tooltip recolors its
 * stars and shows the SMS support message in the tooltip frame.
 */
using System;
using Acr.UserDialogs;
using BelviLix.Common;
using BelviLix.Data.DataProvider;
using CBA.Core.Common;
using Autofac;
using AutoMapper;
using Plugin.Permissions;
using Xamarin.Forms;
using static BelviLix.Common.ConstantManager;
using LabelXam = Xamarin.Forms.Label;
using FrameXam = Xamarin.Forms.Frame;
using Application = Xamarin.Forms.Application;
using CommonTooltip = CBA.Core.Common.CommonTooltip;
using ConstantManager = BelviLix.Common.ConstantManager;
using Device = Xamarin.Forms.Device;
using Permission = Plugin.Permissions.Abstractions.Permission;

namespace BelviLix
{
    public partial class AdditionalInfoView : BindableContentView<AdditionalInfoPopupViewModel>
    {
        public AdditionalInfoView()
        {
            InitializeComponent();

            // These subscriptions must come after InitializeComponent, because MainGrid and
            // TooltipMessageFrame are only assigned by it.
            MainGrid.PropertyChanged += MainGrid_PropertyChanged;
            TooltipMessageFrame.PropertyChanged += TooltipMessageFrame_PropertyChanged;
        }

        private void MainGrid_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        private void TooltipMessageFrame_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        private void SendSMSReceiptTooltip_Tapped(object sender, EventArgs e)
        {
            // Selected and unselected star colors both get the same dark blue, so the tooltip icon
            // looks the same in either state once it is tapped.
            SendSMSReceiptTooltip.StarColor = ConstantManager.DarkBlueColor;
            SendSMSReceiptTooltip.UnselectedStarColor = ConstantManager.DarkBlueColor;
            MessageLabel.Text = LocalizationManager.SimpleSMSSupportMessage;
            // FormattedText is cleared so that formatted content left from an earlier use cannot
            // take the place of the plain message just assigned.
            MessageLabel.FormattedText = null;
            TooltipMessageFrame.IsVisible = true;
        }

        private void PhoneNumber_InputField_Unfocused(object sender, FocusEventArgs e)
        {
        }

        private void ReceiptAddress_InputField_Unfocused(object sender, FocusEventArgs e)
        {
        }
    }
}
