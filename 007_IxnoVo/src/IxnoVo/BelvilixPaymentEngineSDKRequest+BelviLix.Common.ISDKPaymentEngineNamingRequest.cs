/*
 * Holds the values of a payment-engine request that Objective-C code sets one at a time. The
 * Register attribute exposes the class to the Objective-C runtime under the given name, and it
 * implements ISDKPaymentEngineNamingRequest. Each Export-marked property is write-only: its setter
 * copies the incoming value into a matching private field, and no getter is declared, so the class
 * only accumulates state. Properties can be set in any order, and setting one twice keeps only the
 * last value.
 */
using BelviLix.Common;
using Foundation;

namespace IxnoVo;

[Register("BelvilixPaymentEngineSDKRequest")]
public partial class BelvilixPaymentEngineSDKRequest : NSObjectBase, ISDKPaymentEngineNamingRequest
{
	/// <summary>
	/// Fields that are never set keep their C# defaults: false for the bools, 0.0 for the doubles
	/// and null for the strings. A request built without setting EnableTipPrompt therefore holds
	/// false.
	/// </summary>
	private bool _enableTipPrompt;
	private string _xExternalRequestId;
	private string _xCommand;
	private string _xDescription;
	private string _xInvoice;
	private string _xPONum;
	/// <summary>
	/// Stays false unless xAllowDuplicate is set to true.
	/// </summary>
	private bool _xAllowDuplicate;
	private string _xStreet;
	private string _xName;
	/// <summary>
	/// Kept as a double, so an amount such as 12.50 is stored in binary floating point. An unset
	/// amount is 0.0.
	/// </summary>
	private double _xAmount;
	private string _xCVV;
	private string _xEmail;
	private string _xExp;
	private string _xZip;
	private string _xCustReceipt;
	private string _xSignature;
	/// <summary>
	/// Tax and tip are stored apart from the amount; nothing in this class adds them together or
	/// checks their sign.
	/// </summary>
	private double _xTax;
	private double _xTip;
	/// <summary>
	/// Billing address and contact fields are kept as separate strings. They are not split or
	/// checked for format here.
	/// </summary>
	private string _xBillFirstName;
	private string _xBillLastName;
	private string _xBillCompany;
	private string _xBillStreet;
	private string _xBillStreet2;
	private string _xBillCity;
	private string _xBillState;
	private string _xBillZip;
	private string _xBillCountry;
	private string _xBillPhone;
	private string _xBillMobile;
	/// <summary>
	/// Shipping fields mirror the billing set one-for-one, but the two sets stay independent.
	/// Setting a billing value does not fill in the shipping one.
	/// </summary>
	private string _xShipFirstName;
	private string _xShipLastName;
	private string _xShipCompany;
	private string _xShipStreet;
	private string _xShipStreet2;
	private string _xShipCity;
	private string _xShipState;
	private string _xShipZip;
	private string _xShipCountry;
	private string _xShipPhone;
	private string _xShipMobile;
	/// <summary>
	/// Twenty free-form custom slots, numbered 01 to 20 with a leading zero so each maps to its own
	/// exported name.
	/// </summary>
	private string _xCustom01;
	private string _xCustom02;
	private string _xCustom03;
	private string _xCustom04;
	private string _xCustom05;
	private string _xCustom06;
	private string _xCustom07;
	private string _xCustom08;
	private string _xCustom09;
	private string _xCustom10;
	private string _xCustom11;
	private string _xCustom12;
	private string _xCustom13;
	private string _xCustom14;
	private string _xCustom15;
	private string _xCustom16;
	private string _xCustom17;
	private string _xCustom18;
	private string _xCustom19;
	private string _xCustom20;
	private string _xCustomerID;
	private string _xAuthCode;
	private bool _xUseClientIP;
	private string _xUserName;

	/// <summary>
	/// Export on a setter-only property publishes just the Objective-C setter, setEnableTipPrompt:.
	/// Objective-C callers can write this value but have no selector to read it back.
	/// </summary>
	[Export("EnableTipPrompt")] public bool EnableTipPrompt { set => _enableTipPrompt = value; }

	[Export("xExternalRequestId")] public string xExternalRequestId { set => _xExternalRequestId = value; }

	[Export("xCommand")] public string xCommand { set => _xCommand = value; }

	[Export("xDescription")] public string xDescription { set => _xDescription = value; }

	[Export("xInvoice")] public string xInvoice { set => _xInvoice = value; }

	[Export("xPONum")] public string xPONum { set => _xPONum = value; }

	/// <summary>
	/// A bool maps to an Objective-C BOOL argument. Passing NO stores false, the same as never
	/// calling the setter.
	/// </summary>
	[Export("xAllowDuplicate")] public bool xAllowDuplicate { set => _xAllowDuplicate = value; }

	[Export("xStreet")] public string xStreet { set => _xStreet = value; }

	[Export("xName")] public string xName { set => _xName = value; }

	/// <summary>
	/// Any double is accepted as-is, including zero, negative or NaN values; the setter performs no
	/// range check.
	/// </summary>
	[Export("xAmount")] public double xAmount { set => _xAmount = value; }

	[Export("xCVV")] public string xCVV { set => _xCVV = value; }

	[Export("xEmail")] public string xEmail { set => _xEmail = value; }

	[Export("xExp")] public string xExp { set => _xExp = value; }

	[Export("xZip")] public string xZip { set => _xZip = value; }

	[Export("xCustReceipt")] public string xCustReceipt { set => _xCustReceipt = value; }

	[Export("xSignature")] public string xSignature { set => _xSignature = value; }

	[Export("xTax")] public double xTax { set => _xTax = value; }

	/// <summary>
	/// Stored independently of EnableTipPrompt, so a tip can be set whether or not the prompt flag
	/// is on.
	/// </summary>
	[Export("xTip")] public double xTip { set => _xTip = value; }

	/// <summary>
	/// Every billing setter below follows the same pattern: a null from Objective-C stores null,
	/// and an empty string stores an empty string.
	/// </summary>
	[Export("xBillFirstName")] public string xBillFirstName { set => _xBillFirstName = value; }

	[Export("xBillLastName")] public string xBillLastName { set => _xBillLastName = value; }

	[Export("xBillCompany")] public string xBillCompany { set => _xBillCompany = value; }

	[Export("xBillStreet")] public string xBillStreet { set => _xBillStreet = value; }

	[Export("xBillStreet2")] public string xBillStreet2 { set => _xBillStreet2 = value; }

	[Export("xBillCity")] public string xBillCity { set => _xBillCity = value; }

	[Export("xBillState")] public string xBillState { set => _xBillState = value; }

	[Export("xBillZip")] public string xBillZip { set => _xBillZip = value; }

	[Export("xBillCountry")] public string xBillCountry { set => _xBillCountry = value; }

	[Export("xBillPhone")] public string xBillPhone { set => _xBillPhone = value; }

	[Export("xBillMobile")] public string xBillMobile { set => _xBillMobile = value; }

	/// <summary>
	/// The shipping setters repeat the billing pattern and write only their own fields.
	/// </summary>
	[Export("xShipFirstName")] public string xShipFirstName { set => _xShipFirstName = value; }

	[Export("xShipLastName")] public string xShipLastName { set => _xShipLastName = value; }

	[Export("xShipCompany")] public string xShipCompany { set => _xShipCompany = value; }

	[Export("xShipStreet")] public string xShipStreet { set => _xShipStreet = value; }

	[Export("xShipStreet2")] public string xShipStreet2 { set => _xShipStreet2 = value; }

	[Export("xShipCity")] public string xShipCity { set => _xShipCity = value; }

	[Export("xShipState")] public string xShipState { set => _xShipState = value; }

	[Export("xShipZip")] public string xShipZip { set => _xShipZip = value; }

	[Export("xShipCountry")] public string xShipCountry { set => _xShipCountry = value; }

	[Export("xShipPhone")] public string xShipPhone { set => _xShipPhone = value; }

	[Export("xShipMobile")] public string xShipMobile { set => _xShipMobile = value; }

	/// <summary>
	/// Each custom setter writes exactly one numbered field. xCustom01 and xCustom10 are distinct
	/// slots.
	/// </summary>
	[Export("xCustom01")] public string xCustom01 { set => _xCustom01 = value; }

	[Export("xCustom02")] public string xCustom02 { set => _xCustom02 = value; }

	[Export("xCustom03")] public string xCustom03 { set => _xCustom03 = value; }

	[Export("xCustom04")] public string xCustom04 { set => _xCustom04 = value; }

	[Export("xCustom05")] public string xCustom05 { set => _xCustom05 = value; }

	[Export("xCustom06")] public string xCustom06 { set => _xCustom06 = value; }

	[Export("xCustom07")] public string xCustom07 { set => _xCustom07 = value; }

	[Export("xCustom08")] public string xCustom08 { set => _xCustom08 = value; }

	[Export("xCustom09")] public string xCustom09 { set => _xCustom09 = value; }

	[Export("xCustom10")] public string xCustom10 { set => _xCustom10 = value; }

	[Export("xCustom11")] public string xCustom11 { set => _xCustom11 = value; }

	[Export("xCustom12")] public string xCustom12 { set => _xCustom12 = value; }

	[Export("xCustom13")] public string xCustom13 { set => _xCustom13 = value; }

	[Export("xCustom14")] public string xCustom14 { set => _xCustom14 = value; }

	[Export("xCustom15")] public string xCustom15 { set => _xCustom15 = value; }

	[Export("xCustom16")] public string xCustom16 { set => _xCustom16 = value; }

	[Export("xCustom17")] public string xCustom17 { set => _xCustom17 = value; }

	[Export("xCustom18")] public string xCustom18 { set => _xCustom18 = value; }

	[Export("xCustom19")] public string xCustom19 { set => _xCustom19 = value; }

	[Export("xCustom20")] public string xCustom20 { set => _xCustom20 = value; }

	/// <summary>
	/// The customer ID and auth code are plain strings. Their content is stored without trimming or
	/// validation.
	/// </summary>
	[Export("xCustomerID")] public string xCustomerID { set => _xCustomerID = value; }

	[Export("xAuthCode")] public string xAuthCode { set => _xAuthCode = value; }

	/// <summary>
	/// A flag stored as given; this class attaches no address itself.
	/// </summary>
	[Export("xUseClientIP")] public bool xUseClientIP { set => _xUseClientIP = value; }

	/// <summary>
	/// The last exported setter, and like the rest it only overwrites its backing field.
	/// </summary>
	[Export("xUserName")] public string xUserName { set => _xUserName = value; }
}
