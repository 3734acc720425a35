using BelviLix.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BelviLix.Domain
{
    /// <summary>
    /// if the property values are nullable types, it means the resource.json has the configuration key and if the configuration is not found on the resource, then the property will have null value.
    /// If the property values are default(non-nullable types), it means he resource.json doesn't have the configuration key and will have default value such as "Boolean as false".
    /// </summary>
    /// 
    public class PaymentSiteSetting
    {
        /// <summary>
        /// Allow the payment transaction type, values require 0: Authorize(Debit), 1: Authorize, 2: Capture, 3: Sale, 4: Refund.
        /// </summary>
        public IEnumerable<CommandType> AllowedCommands { get; set; }


        /// <summary>
        /// Charges the merchant a Convenience Fee per transaction in the dollar amount specified.
        /// </summary>
        public double? ConvenienceFee { get; set; }

        /// <summary>
        /// Maximum CC amount for Convenience Fee applicability.Transaction amounts above this amount will be charged the Debit Fee instead of the Convenience Fee.
        /// </summary>
        public double? ConvFee_CCAmount { get; set; }

        /// <summary>
        /// Overwrites the xDescription field value with a custom field value.
        /// </summary>
        public string CustomFieldForDescription { get; set; }

        /// <summary>
        /// Overwrites the xAmount field with a custom field containing a non formatted amount.
        /// </summary>
        public string CustomFieldForOriginalAmount { get; set; }

        /// <summary>
        /// Do not force user to reenter ACH number on the second page.
        /// </summary>
        public  int? RemoveReenterACHNumbers { get; set; }

        /// <summary>
        /// Service fee dollar amount will be added to the transaction amount for ACH only.
        /// </summary>
        public  int? ServiceFeeAchAmount { get; set; }

        /// <summary>
        /// Service fee percentage will be added to the transaction amount for ACH only.
        /// </summary>
        public  int? ServiceFeeAchPercent { get; set; }

        /// <summary>
        /// URL to open when terms and conditions is clicked.
        /// </summary>
        public  string TermsAndConditions { get; set; }

        /// <summary>
        /// Accept Visa transactions through the Payment Site.
        /// </summary>
        public  int? AcceptVisa { get; set; }

        /// <summary>
        /// Accept MC transactions through the Payment Site.
        /// </summary>
        public  int? AcceptMC { get; set; }

        /// <summary>
        /// Accept Discover transactions through the Payment Site.
        /// </summary>
        public int? AcceptDiscover { get; set; }

        /// <summary>
        /// Accept AMEX transactions through the Payment Site.
        /// </summary>
        public int? AcceptAmex { get; set; }

        /// <summary>
        /// Accept ACH transactions through the Payment Site.
        /// </summary>
        public int? AcceptACH { get; set; }

        /// <summary>
        /// Percentage of tax for the transactions made through the Payment Site.
        /// </summary>
        public  double? TaxRate { get; set; }

        /// <summary>
        /// Sends an email to the merchant account email specified in the Gateway with the transaction results.
        /// </summary>
        public  int? SendMerchantEmail { get; set; }

        /// <summary>
        /// Only display the print result to the end user after the transaction is completed, or else display “Thank you” message.
        /// </summary>
        public  int? ShowOnlyPrinterReceipt { get; set; }

        /// <summary>
        /// Reads settings only from the first dictionary in the sequence, and any later
        /// dictionaries are ignored. Null or empty input yields all defaults.
        /// </summary>
        public static PaymentSiteSetting MapFromDto(IEnumerable<Dictionary<string, string>> settingsDto)
        {
            var setting = new PaymentSiteSetting();
            if (settingsDto != null && settingsDto.Any())
            {
                var settingDto = settingsDto.FirstOrDefault();
                if(settingDto != null)
                {
                    // Unknown keys are ignored. Key matching is exact and case-sensitive.
                    foreach(var keyValue in settingDto)
                    {
                        switch(keyValue.Key)
                        {
                            // For numeric settings, a value that fails to parse leaves the
                            // property null, the same as an absent key.
                            case "AcceptACH":
                                if(int.TryParse(keyValue.Value,out var acceptACH))
                                {
                                    setting.AcceptACH = acceptACH;
                                }
                                break;  
                            case "AcceptAmex":
                                if (int.TryParse(keyValue.Value, out var acceptAmex))
                                {
                                    setting.AcceptAmex = acceptAmex;
                                }
                                break;
                            case "AcceptDiscover":
                                if (int.TryParse(keyValue.Value, out var acceptDiscover))
                                {
                                    setting.AcceptDiscover = acceptDiscover;
                                }
                                break;
                            case "AcceptMC":
                                if (int.TryParse(keyValue.Value, out var acceptMC))
                                {
                                    setting.AcceptMC = acceptMC;
                                }
                                break;
                            case "AcceptVisa":
                                if (int.TryParse(keyValue.Value, out var acceptVisa))
                                {
                                    setting.AcceptVisa = acceptVisa;
                                }
                                break;
                            case "AllowedCommands":
                                // The value is split on commas, and entries that cannot be
                                // converted are skipped silently. A value with no valid commands
                                // still sets an empty list rather than null, and a null value
                                // throws.
                                var commands = keyValue.Value.Split(',');
                                var allowedCommands = new List<CommandType>();
                                foreach(var command in commands)
                                {
                                    if (Commands.TryConvertToType(command, out var commandType))
                                    {
                                        allowedCommands.Add(commandType);
                                    }
                                }
                                setting.AllowedCommands = allowedCommands;
                                break;
                            case "ConvFee_CCAmount":
                                // Decimal amounts are parsed with the invariant culture, the
                                // point separator the server sends, whatever the device locale.
                                if (double.TryParse(keyValue.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out var convFeeCCAmount))
                                {
                                    setting.ConvFee_CCAmount = convFeeCCAmount;
                                }
                                break;
                            case "ConvenienceFee":
                                if (double.TryParse(keyValue.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out var convenienceFee))
                                {
                                    setting.ConvenienceFee = convenienceFee;
                                }
                                break;
                            // Text settings are copied as they are, with no parsing or validation.
                            case "CustomFieldForDescription":
                                setting.CustomFieldForDescription = keyValue.Value;
                                break;
                            case "CustomFieldForOriginalAmount":
                                setting.CustomFieldForOriginalAmount = keyValue.Value;
                                break;
                            // The ACH service fee amount and percent are parsed as integers, so a
                            // value like "2.5" fails and leaves the setting null.
                            case "RemoveReenterACHNumbers":
                                if (int.TryParse(keyValue.Value, out var removeReenterACHNumbers))
                                {
                                    setting.RemoveReenterACHNumbers = removeReenterACHNumbers;
                                }
                                break;
                            case "SendMerchantEmail":
                                if (int.TryParse(keyValue.Value, out var sendMerchantEmail))
                                {
                                    setting.SendMerchantEmail = sendMerchantEmail;
                                }
                                break;
                            case "ServiceFeeAchAmount":
                                if (int.TryParse(keyValue.Value, out var serviceFeeAchAmount))
                                {
                                    setting.ServiceFeeAchAmount = serviceFeeAchAmount;
                                }
                                break;
                            case "ServiceFeeAchPercent":
                                if (int.TryParse(keyValue.Value, out var serviceFeeAchPercent))
                                {
                                    setting.ServiceFeeAchPercent = serviceFeeAchPercent;
                                }
                                break;
                            case "ShowOnlyPrinterReceipt":
                                if (int.TryParse(keyValue.Value, out var showOnlyPrinterReceipt))
                                {
                                    setting.ShowOnlyPrinterReceipt = showOnlyPrinterReceipt;
                                }
                                break;
                            case "TaxRate":
                                if (double.TryParse(keyValue.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out var taxRate))
                                {
                                    setting.TaxRate = taxRate;
                                }
                                break;
                            case "TermsAndConditions":
                                setting.TermsAndConditions = keyValue.Value;
                                break;
                        }
                    }
                }
            }
            return setting;
        }
    }
}
