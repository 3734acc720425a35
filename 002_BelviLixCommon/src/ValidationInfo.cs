/*
 * Merchant settings with public setters. ACHEnabled, Has3DSVersion2 and MerchantId have private
 * getters, so outside code can assign them but not read them.
 */
namespace BelviLix.Common;

public class ValidationInfo
{
    public bool ACHEnabled { set; private get; }
    public bool Has3DSVersion2 { set; private get; }
    public string MerchantState { set; get; }
    public int MerchantId { set; private get; }
    public DateTime AccountCreationDate { get; set; }
    public string MerchantCurrency { get; set; }
    public bool FraudAcccount { set; get; }
    public bool BatchReportingEnabled { get; set; }
    public bool TapToPhoneEnabled { get; set; }
}
