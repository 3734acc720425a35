/*
 * Display parameters for one payment-site section, copied from the section parameters DTO.
 */
using BelviLix.Mobile.Data;
using System;

namespace BelviLix.Domain
{
    public class PaymentSiteParams
    {
        public PaymentSiteParams()
        {

        }

        public string Version { get; set; }

        public string BoxWidth { get; set; }

        public string BoxColumn { get; set; }

        public string BoxHeader { get; set; }

        /// <summary>
        /// A null DTO yields an instance whose four properties are all null. Otherwise each Box_
        /// field is copied into the matching Pascal-case property.
        /// </summary>
        public static PaymentSiteParams ConvertFromDto(SectParamsDto dto)
        {
            var paymentSiteParams = new PaymentSiteParams();
            if(dto != null)
            {
                paymentSiteParams.Version = dto.Version;
                paymentSiteParams.BoxWidth = dto.Box_width;
                paymentSiteParams.BoxColumn = dto.Box_column;
                paymentSiteParams.BoxHeader = dto.Box_header;
            }
            return paymentSiteParams;
        }
    }
}
