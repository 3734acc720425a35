namespace BelviLix.Domain.Models
{
    public partial class RecurringSchedule
    {
        /// <summary>
        /// How the schedule ends: never, at EndDate, or after TotalPayments; setting it clears the other end.
        /// </summary>
        public RecurringScheduleEndType UntilType
        {
            get => TotalPayments.HasValue ? RecurringScheduleEndType.NumberOfPayments : EndDate.HasValue ? RecurringScheduleEndType.Date : RecurringScheduleEndType.Never;
            set
            {
                if (value != RecurringScheduleEndType.Date)
                    EndDate = null;
                if (value != RecurringScheduleEndType.NumberOfPayments)
                    TotalPayments = null;
            }
        }

        /// <summary>
        /// The payment method the schedule is charged to, when known.
        /// </summary>
        public PaymentMethod PaymentMethodProfile { get; set; }
    }

    /// <summary>
    /// A schedule's payment method.
    /// </summary>
    public class PaymentMethodInfo
    {
        public PaymentMethodInfo(PaymentMethod paymentMethod) => PaymentMethod = paymentMethod;

        public PaymentMethod PaymentMethod { get; }
    }
}
