/*
 * Customer details page whose code-behind shows an options menu for a recurring schedule and turns
 * the chosen option into a view model command. The action sheet offers Edit, then Resume or Pause
 * depending on the schedule's status, then Delete; the answer is acted on only while the page is
 * still visible. Pause and Resume both go through UpdateRecurringScheduleStatusCommand with a
 * different target status, and Delete goes through DeleteRecurringScheduleCommand.
 */
using BelviLix.Core.Controls;
using System;
using System.Reactive;
using System.Reactive.Linq;
using static BelviLix.Common.Extensions.ExceptionExtensions;
using static BelviLix.Mobile.Domain.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Common.Exceptions;
using BelviLix.Common.Enums;
using BelviLix.Common.Localization;
using BelviLix.Mobile.Domain;
using BelviLix.Core.Adapters;
using BelviLix.DeviceServices;
using BelviLix.Common.Helpers;
using BelviLix.Mobile.Data.Services.Configurations;
using BelviLix.Mobile.Common.Utils;
using BelviLix.Mobile.Data.Services.Implementations;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerDetailsPage : BindableNavigablePage<CustomerDetailsViewModel>
    {
        protected override void OnAppearing()
        {
        }

        /// <summary>
        /// Writes to the debug output with blank lines around the message so it stands out in the
        /// log.
        /// </summary>
        private void Log(string m)
        {
            System.Diagnostics.Debug.WriteLine($"\n\n {m} \n\n");
        }

        private void ContentContainer_ChildAdded(object sender, ElementEventArgs e)
        {
        }

        private void CKScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
        }

        private void CKScrollView_SizeChanged(object sender, EventArgs e)
        {
        }

        private void ScrollTo(Element e)
        {
        }

        private void ScrollTo(CustomerDetailsTabType type)
        {
        }

        protected override void SubscribeToViewModel()
        {
        }

        private async void HandleRecurringScheduleOptionsMenu(View clickedControl, BindableCustomerRecurringSchedule item)
        {
            try
            {               
                // A paused schedule is offered Resume in place of Pause, so only the action that
                // changes its current status appears.
                var response = await this.DisplayActionSheet(LocalizedResources.CustomerRecurringOptionsTitle,
                    cancel: LocalizedResources.CancelActionTitle,
                    destruction: null,
                    buttons:
                    item.Status == RecurringStatus.Paused ? new[] { LocalizedResources.CustomerRecurringEditOption, LocalizedResources.CustomerRecurringResumeOption, LocalizedResources.CustomerRecurringDeleteOption } :
                    new[] { LocalizedResources.CustomerRecurringEditOption, LocalizedResources.CustomerRecurringPauseOption, LocalizedResources.CustomerRecurringDeleteOption });

                // The sheet is awaited, so the page may have been hidden meanwhile; in that case
                // the answer is dropped.
                if (this.IsVisible)
                {
                    // Matching is by localized button text; Cancel or a dismissed sheet matches no
                    // branch and does nothing.
                    if (response == LocalizedResources.CustomerRecurringEditOption)
                    {
                        OnRecurringScheduleSelected(item);
                    }
                    else if(response == LocalizedResources.CustomerRecurringPauseOption)
                    {
                        // The command takes a tuple of the schedule and the status to set.
                        ViewModel.UpdateRecurringScheduleStatusCommand.Execute((item, RecurringStatus.Paused));                        
                    }
                    else if (response == LocalizedResources.CustomerRecurringResumeOption)
                    {                        
                        ViewModel.UpdateRecurringScheduleStatusCommand.Execute((item, RecurringStatus.Active));
                    }
                    else if (response == LocalizedResources.CustomerRecurringDeleteOption)
                    {                        
                        ViewModel.DeleteRecurringScheduleCommand.Execute(item);

                    }
                }
            }
            catch (Exception ex)
            {
                // As an async void method its exceptions can't reach the caller, so they are
                // caught here and passed to LogExceptionAndShowMessage.
                LogExceptionAndShowMessage(ex);
            }


        }
    }
}
