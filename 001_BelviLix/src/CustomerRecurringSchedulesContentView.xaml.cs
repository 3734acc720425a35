/*
 * Code-behind for the customer's recurring-schedules list. When a
 * ClosedRecurringScheduleContentView is added to SchedulesList, the view scrolls to the end.
 * Shortly after, it recolours the new row's border if the scroll reached the bottom. Two
 * view-model events open a tooltip on the row whose BindableSchedule matches, with any other
 * tooltip closed first. Hiding the message tooltip frame also closes all tooltips.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CustomerRecurringSchedulesContentView : BindableContentView<CustomerDetailsViewModel>
    {
        public CustomerRecurringSchedulesContentView()
        {
            InitializeComponent();
        }

        void SchedulesList_ChildAdded(object sender, ElementEventArgs e)
        {
            // On iOS the scroll is posted to the main thread and waits 500 ms first; other
            // platforms handle the new child at once.
            if (Device.RuntimePlatform != Device.iOS)
            {
                TryScrollToNewRecurringSchedule(e.Element);
            }
            else
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(500);
                    TryScrollToNewRecurringSchedule(e.Element);
                });
            }
        }

        void TryScrollToNewRecurringSchedule(Element element)
        {
            if (element is ClosedRecurringScheduleContentView newRecurringSchedule)
            {
                // Scrolling starts only inside the callback given to the new row's
                // ContentSize.GetFrame.
                newRecurringSchedule.ContentSize.GetFrame(frame =>
                {
                    recurringSchedulesScrollablePart.ScrollToAsync(SchedulesList,
                                                                   ScrollToPosition.End,
                                                                   true);

                    // The timer runs once after 600 ms, because returning false stops it from
                    // repeating.
                    Device.StartTimer(TimeSpan.FromMilliseconds(600), () =>
                    {
                        // This compares against the bottom-most scroll offset: with a 1000-high
                        // list in a 400-high viewport, the border changes only when ScrollY is at
                        // least 600.
                        if (recurringSchedulesScrollablePart.ScrollY >= SchedulesList.Height - recurringSchedulesScrollablePart.Height)
                        {
                            newRecurringSchedule.SetContentBorderColor(ApplicationConstants.BarelyAccessibleColor());
                        }

                        return false;
                    });
                });
            }
        }

        /// <summary>
        /// Only a change of IsVisible to false matters here; other property changes and becoming
        /// visible are ignored.
        /// </summary>
        void RecurringScheduleTooltipMessageFrame_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Frame.IsVisibleProperty.PropertyName)
            {
                if (!recurringScheduleTooltipMessageFrame.IsVisible)
                {
                    CloseAllRecurringScheduleTooltips();
                }
            }
        }

        public override void SubscribeToViewModel()
        {
            base.SubscribeToViewModel();

            ViewModel.ShowRecurringScheduleManageChargeAttemptPopup += (bindableSchedule, message) =>
            {
                HandleShowRecurringScheduleTooltip(bindableSchedule,
                                                   nameof(recurringScheduleTooltipMessageFrame),
                                                   message);
            };

            ViewModel.ShowRecurringScheduleStatusEditPopup += (bindableSchedule, message) =>
            {
                HandleShowRecurringScheduleTooltip(bindableSchedule,
                                                   nameof(recurringScheduleStatusEditFrame),
                                                   message);
            };
        }

        void HandleShowRecurringScheduleTooltip(BindableCustomerRecurringSchedule bindableSchedule,
                                                string tooltipFrameName,
                                                string message)
        {
            CloseAllRecurringScheduleTooltips();

            foreach (var scheduleObj in SchedulesList.Children)
            {
                if (scheduleObj is ClosedRecurringScheduleContentView
                    schedule && schedule.BindableSchedule == bindableSchedule)
                {
                    // The frame is read by reflection, using the name of a frame in this view as a
                    // property name on the row view; if no such property exists, the result is
                    // null and nothing is shown. The loop stops at the first matching row.
                    var tooltipFrame = schedule.GetType().GetProperty(tooltipFrameName)?.GetValue(schedule) as TooltipFrame;
                    ShowTooltipMessageFrame(tooltipFrame, message);

                    break;
                }
            }
        }

        void ShowTooltipMessageFrame(TooltipFrame tooltipFrame, string message)
        {
            // No tooltip appears while the view model reports an open popup.
            if (ViewModel.IsAnyPopupOpened)
            {
                return;
            }

            tooltipFrame?.Show(message);
        }
    }
}
