/*
 * Maps a section DTO into a domain section, converting its parameters and its layout fields
 * through their own mapping helpers.
 */
using BelviLix.Mobile.Data;
using System.Collections.Generic;

namespace BelviLix.Domain
{
    public class PaymentSiteSection
    {
        public int SectId { get; set; }

        public string SectName { get; set; }

        public PaymentSiteParams SectParams { get; set; }

        public IEnumerable<PaymentSiteLayout> SectLayout { get; set; }

        public static PaymentSiteSection MapFromDto(PaymentSiteSectionDto sectionDto)
        {
            var section = new PaymentSiteSection();
            // A null DTO yields a section with SectId 0 and null name, parameters and layout. A
            // non-null DTO always gets a non-null SectLayout, because ConvertLayouts returns an
            // empty list for null input.
            if(sectionDto != null)
            {
                section.SectId = sectionDto.SectId;
                section.SectName = sectionDto.SectName;
                section.SectParams = PaymentSiteParams.ConvertFromDto(sectionDto.SectParams);
                section.SectLayout = PaymentSiteLayoutExtesion.ConvertLayouts(sectionDto.SectLayout);
            }
            return section;
        }
    }
}
