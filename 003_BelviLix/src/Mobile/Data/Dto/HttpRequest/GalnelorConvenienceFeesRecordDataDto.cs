/*
 * Convenience fee settings: a type, percentage and flat amount each for card and ACH payments. It
 * also holds two custom keys and switches for enabling the fee, recurring schedules, exclusion and
 * ordering before sales.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorConvenienceFeesRecordDataDto
    {
        public string Cc_type { get; set; }

        public double Cc_percentage_amount { get; set; }

        public double Cc_flat_amount { get; set; }

        public string Ach_type { get; set; }

        public double Ach_percentage_amount { get; set; }

        public double Ach_flat_amount { get; set; }

        public string Convenience_custom_key { get; set; }

        public string Original_custom_key { get; set; }

        public bool Enable_convenience_fee { get; set; }

        public bool Apply_to_reccuring_schedule { get; set; }

        public bool Allow_exclude { get; set; }

        public bool Convenience_before_sales { get; set; }
    }
}
