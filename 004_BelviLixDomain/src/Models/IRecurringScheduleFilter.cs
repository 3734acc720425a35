/*
 * Holds recurring-schedule search criteria, where each flag and number is nullable so it can be
 * left unset.
 */
namespace BelviLix.Domain.Models
{
    public interface IRecurringScheduleFilter
    {
        /// <summary>
        /// With bool?, null is a third state apart from true and false.
        /// </summary>
        bool? IsDeleted { get; set; }
        bool? Active { get; set; }
        double? Amount { get; set; }
        int? IntervalCount { get; set; }
        string CustomerId { get; set; }
        string ScheduleId { get; set; }
        string BillFirstName { get; set; }
        string BillMiddleName { get; set; }
        string BillLastName { get; set; }
        string BillName { get; set; }
        string Email { get; set; }
        string BillCompany { get; set; }
        string CustomerNumber { get; set; }
        string ScheduleName { get; set; }
        string Description { get; set; }
        string IntervalType { get; set; }
        /// <summary>
        /// StartDate and PaymentsRemaining are strings, not DateTime or int, so any parsing falls
        /// to whoever reads them.
        /// </summary>
        string StartDate { get; set; }
        string PaymentsRemaining { get; set; }
    }
}
