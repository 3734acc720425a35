/*
 * Holds a payment form's id, title, path, logo, settings and sections for binding, and maps domain
 * sections into bindable ones. MapSection builds one visible BindablePaymentSiteSection per input
 * section and wraps its params in BindableParams. It turns each layout entry into a BindableLayout
 * with no current value and a keyboard picked by GenerateKeyboardByFieldName.
 */
using BelviLix.Domain;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    public class BindablePaymentSiteForm : BaseViewModel
    {
        public BindablePaymentSiteForm()
        {
        }

        private int _formId;

        private string _formTitle;

        private string _formPath;

        private string _formLogo;

        private PaymentSiteSetting _formSettings;

        private IEnumerable<BindablePaymentSiteSection> _formSections;

        public int FormId
        {
            get => _formId;
            set => SetProperty(ref _formId, value);
        }

        public string FormTitle
        {
            get => _formTitle;
            set => SetProperty(ref _formTitle, value);
        }

        public string FormPath
        {
            get => _formPath;
            set => SetProperty(ref _formPath, value);
        }

        public string FormLogo
        {
            get => _formLogo;
            set => SetProperty(ref _formLogo, value);
        }

        public PaymentSiteSetting FormSettings
        {
            get => _formSettings;
            set => SetProperty(ref _formSettings, value);
        }

        public IEnumerable<BindablePaymentSiteSection> FormSections
        {
            get => _formSections;
            set => SetProperty(ref _formSections, value);
        }

        /// <summary>
        /// A null or empty input yields an empty list, never null. Each section's SectLayout must
        /// be non-null, since it is enumerated without a check.
        /// </summary>
        public static List<BindablePaymentSiteSection> MapSection(IEnumerable<PaymentSiteSection> sections)
        {
            var result = new List<BindablePaymentSiteSection>();
            if (sections != null && sections.Any())
            {
                foreach (var item in sections)
                {
                    var section = new BindablePaymentSiteSection(true);
                    section.SectId = item.SectId;
                    section.SectName = item.SectName;
                    section.SectParams = new BindableParams(item.SectParams);
                    section.SectLayout = new List<BindableLayout>();
                    foreach (var layout in item.SectLayout)
                    {
                        // The xCVV field is left out of every mapped section, so it never gets a
                        // BindableLayout.
                        if (layout.FieldName == "xCVV")
                        {
                            continue;
                        }
                        // Passing null as the current value lets BindableLayout default checkboxes
                        // to false.
                        var bindableField = new BindableLayout(layout.FieldName, layout.Label, layout.Required, layout.InputType, layout.ShowInPrintReceipt, layout.ShowInReceipt, layout.Values, null, GenerateKeyboardByFieldName(layout.FieldName));
                        section.SectLayout.Add(bindableField);
                    }
                    result.Add(section);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns Keyboard.Numeric for the listed amount, zip, phone, mobile and PO number fields
        /// and null otherwise, which BindableLayout turns into Keyboard.Text. The switch compares
        /// strings exactly and case-sensitively, which is why both "xPoNum" and "xPONum" are
        /// listed; "xponum" would get null.
        /// </summary>
        private static Keyboard GenerateKeyboardByFieldName(string fieldName)
        {
            if(!string.IsNullOrWhiteSpace(fieldName))
            {
                switch (fieldName)
                {
                    case "xAmount":
                    case "xZip":
                    case "xBillZip":
                    case "xShipZip":
                    case "xBillMobile":
                    case "xBillPhone":
                    case "xShipPhone":
                    case "xShipMobile":
                    case "xPoNum":
                    case "xPONum":
                        return Keyboard.Numeric;
                    default: return null;
                }
            }
            return null;
        }
    }
}
