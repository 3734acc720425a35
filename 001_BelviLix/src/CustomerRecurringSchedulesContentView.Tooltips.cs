/*
 * Walks the direct children of SchedulesList and, for each ClosedRecurringScheduleContentView,
 * hides both its charge-attempt tooltip message and its status-edit tooltip message; children of
 * any other type are skipped.
 */
namespace BelviLix
{
    public partial class CustomerRecurringSchedulesContentView
    {
        /// <summary>
        /// Hides every schedule's tooltip message.
        /// </summary>
        void CloseAllRecurringScheduleTooltips()
        {
            foreach (var child in SchedulesList.Children)
            {
                if (child is ClosedRecurringScheduleContentView schedule)
                {
                    schedule.recurringScheduleTooltipMessageFrame.TooltipMessage.IsVisible = false;
                    schedule.recurringScheduleStatusEditFrame.TooltipMessage.IsVisible = false;
                }
            }
        }
    }
}
