using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A customer's recurring schedule as the schedules tab lists it: its name and status in a
    /// bordered frame, with a tooltip on each and the label their messages show in.
    /// </summary>
    public class ClosedRecurringScheduleContentView : ContentView
    {
        public BindableCustomerRecurringSchedule BindableSchedule => BindingContext as BindableCustomerRecurringSchedule;

        /// <summary>
        /// The frame around the schedule.
        /// </summary>
        public Frame ContentSize { get; }

        // Named as the schedules tab looks them up.
        public TooltipFrame recurringScheduleTooltipMessageFrame { get; } = new TooltipFrame();
        public TooltipFrame recurringScheduleStatusEditFrame { get; } = new TooltipFrame();

        public ClosedRecurringScheduleContentView()
        {
            var name = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand };
            name.SetBinding(Label.TextProperty, nameof(BindableCustomerRecurringSchedule.ScheduleName));
            var status = new Label { VerticalOptions = LayoutOptions.Center };
            status.SetBinding(Label.TextProperty, nameof(BindableCustomerRecurringSchedule.StatusText));
            var message = new Label { IsVisible = false };
            recurringScheduleTooltipMessageFrame.TooltipMessage = message;
            recurringScheduleStatusEditFrame.TooltipMessage = message;

            ContentSize = new Frame
            {
                HasShadow = false,
                Content = new StackLayout
                {
                    Children =
                    {
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Children = { name, recurringScheduleTooltipMessageFrame, status, recurringScheduleStatusEditFrame }
                        },
                        message
                    }
                }
            };
            Content = ContentSize;
        }

        public void SetContentBorderColor(Color color) => ContentSize.BorderColor = color;
    }
}
