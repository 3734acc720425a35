/*
 * Converts a payment-site form DTO into the domain form, delegating its settings and each layout
 * section to their own MapFromDto methods.
 */
using BelviLix.Mobile.Data;
using System.Collections.Generic;

namespace BelviLix.Domain
{
    public class PaymentSiteForm
    {
        public int FormId { get; set; }

        public string FormTitle { get; set; }

        public string FormPath { get; set; }

        public string FormLogo { get; set; }

        public PaymentSiteSetting FormSettings { get; set; }

        public IEnumerable<PaymentSiteSection> FormSection { get; set; }


        public static PaymentSiteForm MapFromDto(PaymentSiteFormDto formDto)
        {
            var form = new PaymentSiteForm();
            // A null DTO yields an empty form, not null: FormId is 0 and every reference property
            // is null.
            if(formDto != null)
            {
                form.FormId = formDto.FormId;
                form.FormLogo = formDto.FormLogo;
                form.FormPath = formDto.FormPath;
                form.FormSettings = PaymentSiteSetting.MapFromDto(formDto.FormSettings);
                form.FormTitle = formDto.FormTitle;
                var formSections = new List<PaymentSiteSection>();
                // Each FormLayout entry becomes one PaymentSiteSection, in the same order.
                // FormSection is then a List even when FormLayout has no entries.
                foreach (var formLayout in formDto.FormLayout)
                {
                    formSections.Add(PaymentSiteSection.MapFromDto(formLayout));
                }
                form.FormSection = formSections;
            }
            return form;
        }
    }
}
