/*
 * Turns the server's section layout DTOs into a list of input fields for a payment-site form.
 * ConvertLayouts walks the DTOs in order and maps each input-type string through
 * ConvertPaymentInputType. It drops any field whose type is unrecognized. A combined address field
 * becomes three fields, with the state field drawing its choices from GetStates. The amount field
 * is followed by an added checkbox.
 */
using BelviLix.Mobile.Data.Lookup;
using System;
using System.Collections.Generic;
using System.Linq;
using BelviLix.Mobile.Data;
using System.Collections;

namespace BelviLix.Domain
{
    /// <summary>
    /// One input field: its name, its label, whether it is required, its input type, whether it
    /// appears on each receipt kind, and optional choice values.
    /// </summary>
    public class PaymentSiteLayout
    {
        public PaymentSiteLayout(string fieldName, string label, bool required, PaymentSiteInputType inputType, bool showInPrintReceipt, bool showInReceipt, IEnumerable<KeyValuePair<object, object>> values = null)
        {
            FieldName = fieldName;
            Label = label;
            Required = required;
            InputType = inputType;
            ShowInPrintReceipt = showInPrintReceipt;
            ShowInReceipt = showInReceipt;
            Values = values;
        }

        public string FieldName { get; set; }

        public string Label { get; set; }

        public bool Required { get; set; }

        public PaymentSiteInputType InputType { get; set; }

        public bool ShowInPrintReceipt { get; set; }

        public bool ShowInReceipt { get; set; }

        public IEnumerable<KeyValuePair<object,object>> Values { get; set; }
    }

    public class PaymentSiteLayoutExtesion
    {
        /// <summary>
        /// Returns an empty list for null input, never null. The output can be longer than the
        /// input, because some DTOs expand into several fields.
        /// </summary>
        public static IEnumerable<PaymentSiteLayout> ConvertLayouts(IEnumerable<SectLayoutDto> layoutsDto)
        {
            var layouts = new List<PaymentSiteLayout>();
            if (layoutsDto != null)
            {
                foreach (var layout in layoutsDto)
                {
                    // Fields whose type maps to Unknown are skipped entirely, so they never reach
                    // the form.
                    var type = ConvertPaymentInputType(layout.InputType);
                    if (type != PaymentSiteInputType.Unknown)
                    {
                        // Some layouts need to split from single field to few fields
                        var fieldName = layout.FieldName;
                        // A combined "city, state, zip" field is split into three separate fields.
                        // The match and the "bill" check ignore case, but the "zip required" check
                        // below is case-sensitive.
                        if (fieldName.ToLowerInvariant().Contains("city, state, zip"))
                        {
                            // Let's check if it's a bill address or ship address
                            var isBill = fieldName.ToLowerInvariant().Contains("bill");
                            // Example: a field named "Billing City, State, Zip" gives xBillCity,
                            // xBillState and xBillZip. A name without "bill" gives the xShip
                            // names. The new fields take fixed labels and drop the DTO's label and
                            // values, and City and State are never required.
                            var cityLayout = new PaymentSiteLayout(isBill ? "xBillCity" : "xShipCity", "City", false, PaymentSiteInputType.Text, layout.ShowInPrintReceipt, layout.ShowInReceipt);
                            layouts.Add(cityLayout);
                            // The state field is a dropdown whose values come from GetStates, so
                            // it is the only split field with choices.
                            var stateLayout = new PaymentSiteLayout(isBill ? "xBillState" : "xShipState", "State", false, PaymentSiteInputType.Dropdown, layout.ShowInPrintReceipt, layout.ShowInReceipt, GetStates());
                            layouts.Add(stateLayout);
                            var zipLayout = new PaymentSiteLayout(isBill ? "xBillZip" : "xShipZip", "Zip", fieldName.Contains("zip required"), PaymentSiteInputType.Text, layout.ShowInPrintReceipt, layout.ShowInReceipt);
                            layouts.Add(zipLayout);
                        }
                        else if(fieldName == "xAmount")
                        {
                            var xAmountLayout = new PaymentSiteLayout(layout.FieldName, layout.Label, layout.Required, type, layout.ShowInPrintReceipt, layout.ShowInReceipt, layout.Values);
                            layouts.Add(xAmountLayout);
                            // The checkbox is added right after the amount field. It is never
                            // required and is hidden from both receipt kinds.
                            var lockedAmountLayout = new PaymentSiteLayout("AmountLocked", "Allow user to adjust amount", false, PaymentSiteInputType.Checkbox, false, false);
                            layouts.Add(lockedAmountLayout);
                        }
                        else
                        {
                            var currentLayout = new PaymentSiteLayout(layout.FieldName, layout.Label, layout.Required, type, layout.ShowInPrintReceipt, layout.ShowInReceipt, layout.Values);
                            layouts.Add(currentLayout);
                        }
                        
                    }
                }
            }
            return layouts;
        }

        /// <summary>
        /// Case-insensitive. "text" and "textarea" map to Text, "dropdown" and "radio" map to
        /// Dropdown, and "checkbox" and "hidden" map to their own types. Null, empty or any other
        /// string gives Unknown.
        /// </summary>
        private static PaymentSiteInputType ConvertPaymentInputType(string type)
        {
            var result = PaymentSiteInputType.Unknown;
            if(!string.IsNullOrEmpty(type))
            {
                var lowerCaseString = type.ToLowerInvariant();
                if(lowerCaseString.Equals("text") || lowerCaseString.Equals("textarea"))
                {
                    result = PaymentSiteInputType.Text;
                }
                else if (lowerCaseString.Equals("dropdown") || lowerCaseString.Equals("radio"))
                {
                    result = PaymentSiteInputType.Dropdown;

                }
                else if(lowerCaseString.Equals("checkbox"))
                {
                    result = PaymentSiteInputType.Checkbox;
                }
                else if(lowerCaseString.Equals("hidden"))
                {
                    result = PaymentSiteInputType.Hidden;
                }
            }
            return result;
        }

        /// <summary>
        /// Each state becomes a pair whose key is the state's Name and whose value is its Acronym,
        /// in the provider's order. A new provider is created on every call.
        /// </summary>
        private static List<KeyValuePair<object, object>> GetStates()
        {
            var stateLookupProvider = new StateLookupProvider();
            var states = stateLookupProvider.GetStates();
            var keyValues = new List<KeyValuePair<object, object>>();
            foreach(var state in states)
            {
                keyValues.Add(new KeyValuePair<object, object>(state.Name, state.Acronym));
            }
            return keyValues;
        }
    }
}
