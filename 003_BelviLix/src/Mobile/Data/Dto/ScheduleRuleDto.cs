namespace BelviLix.Mobile.Data.Dto
{
    /// <summary>
    /// How a recurring schedule repeats, as the recurring API sends it.
    /// </summary>
    public class ScheduleRuleDto
    {
        public string RuleType { get; set; }
        public int DayOfWeek { get; set; }
        public int DayOfMonth { get; set; }
        public int MonthOfYear { get; set; }
        public int N { get; set; }
        public string NthOfType { get; set; }
    }
}
