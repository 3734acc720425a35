/*
 * Dashboard settings data holding one Date value, kept as a string.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorDashboardSettingsRecordDataDto
    {
        public string Date { get; set; }
    }
}
