/*
 * Payment site settings data: a name and a previously generated link, both strings.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorPaymentSiteSettingsRecordDataDto
    {
        public string Name { get; set; }
        public string Previously_generated_link { get; set; }
    }
}
