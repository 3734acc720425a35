/*
 * Describes the payment site forms a server returns: a response holds a list of forms, each form
 * holds settings and a layout of sections, and each section holds display parameters plus its
 * field definitions. The types only carry data; every member is an auto-property with no
 * validation, so any collection may be null when the source omits it.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;
using System;
using System.Collections.Generic;

namespace BelviLix.Common
{
    public class PaymentSiteFormsResponse : BaseResponse
    {
        public IEnumerable<PaymentSiteFormDto> Forms
        {
            get; set;
        }
    }

    public class PaymentSiteFormDto
    {
        public int FormId
        {
            get; set;
        }
        public string FormTitle
        {
            get; set;
        }
        public string FormPath
        {
            get; set;
        }
        public string FormLogo
        {
            get; set;
        }
        /// <summary>
        /// Each setting arrives as a string-to-string dictionary, so keys and values are not
        /// checked or typed here.
        /// </summary>
        public IEnumerable<Dictionary<string, string>> FormSettings
        {
            get; set;
        }

        public IEnumerable<PaymentSiteSectionDto> FormLayout
        {
            get; set;
        }
    }

    public class PaymentSiteSectionDto
    {
        /// <summary>
        /// Nullable, so a section can come without an id and consumers must handle null.
        /// </summary>
        public int? SectId
        {
            get; set;
        }
        public string SectName
        {
            get; set;
        }
        public SectParamsDto SectParams
        {
            get; set;
        }

        public IEnumerable<SectLayoutDto> SectLayout
        {
            get; set;
        }

    }

    public class SectLayoutDto
    {
        public string FieldName
        {
            get; set;
        }
        public string Label
        {
            get; set;
        }
        /// <summary>
        /// Defaults to false, as do both receipt flags, when the source does not set them.
        /// </summary>
        public bool Required
        {
            get; set;
        }

        public string InputType
        {
            get; set;
        }
        public bool ShowInPrintReceipt
        {
            get; set;
        }
        /// <summary>
        /// Kept apart from ShowInPrintReceipt so a field can appear on the printed receipt only,
        /// the plain receipt only, both or neither.
        /// </summary>
        public bool ShowInReceipt
        {
            get; set;
        }
        /// <summary>
        /// Keys and values are typed as object, so consumers must cast them to whatever type each
        /// input offers.
        /// </summary>
        public IEnumerable<KeyValuePair<object, object>> Values
        {
            get; set;
        }

    }


    public class SectParamsDto
    {
        public string Version
        {
            get; set;
        }
        public string Box_width
        {
            get; set;
        }
        public string Box_column
        {
            get; set;
        }
        public string Box_header
        {
            get; set;
        }
    }

    /// <summary>
    /// Every setting is a string, including flags such as AcceptVisa and amounts such as TaxRate,
    /// so callers parse them before use.
    /// </summary>
    public class PaymentSiteSettingDto
    {
        public string AllowedCommands
        {
            get; set;
        }

        public string ConvenienceFee
        {
            get; set;
        }

        public string ConvFee_CCAmount
        {
            get; set;
        }

        public string CustomFieldForDescription
        {
            get; set;
        }

        public string CustomFieldForOriginalAmount
        {
            get; set;
        }
        public string RemoveReenterACHNumbers
        {
            get; set;
        }

        public string ServiceFeeAchAmount
        {
            get; set;
        }

        public string ServiceFeeAchPercent
        {
            get; set;
        }
        public string TermsAndConditions
        {
            get; set;
        }
        public string AcceptVisa
        {
            get; set;
        }
        public string AcceptMC
        {
            get; set;
        }
        public string AcceptDiscover
        {
            get; set;
        }
        public string AcceptAmex
        {
            get; set;
        }
        public string AcceptACH
        {
            get; set;
        }
        public string TaxRate
        {
            get; set;
        }
        public string SendMerchantEmail
        {
            get; set;
        }

        public string ShowOnlyPrinterReceipt
        {
            get; set;
        }

    }

}
