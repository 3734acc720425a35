/*
 * Holds the arguments for one transaction as write-only properties, each setter copying its value
 * into a matching private field with no check or conversion. The class is registered with the
 * Objective-C runtime, and most properties carry an Export name so native callers can set them;
 * the rest can be set only from managed code. Some values arrive in two forms, such as a Token
 * object and a token string, and each form goes to its own field, so the two are never kept in
 * step.
 */
using System;
using Foundation;
using BelviLix.Common;
using IxnoVo;

/// <summary>
/// Register makes the type visible to Objective-C under the name "TransactionParameters"; because
/// it implements all of these interfaces, one instance can be handed to any code typed against any
/// one of them.
/// </summary>
[Register("TransactionParameters")]
public class TransactionParameters : NSObjectBase, ISDKTransactionArgs, ICommandTransactionArgs, IBaseTransactionArgs, ITransactionDetailsArgs, ITransactionMainArgs, IBillingArgs, IShippingArgs, ICustomFieldsArg, ICustomerArgs, ICardNumberTransactionArgs, IReferenceNumberTransactionArgs, IVP3300TransactionTimeoutArgs, ITokenTransactionArgs
{
    /// <summary>
    /// The masked number is stored apart from _cardNum, so setting one leaves the other as it was.
    /// </summary>
    [Export("xMaskedCardNumber")]
    public string MaskedCardNumber { set { _maskedCardNumber = value; } }
    private string _maskedCardNumber;

    /// <summary>
    /// Token has no Export, so only managed code can set it; TokenExposed takes the string form
    /// from native callers into a separate field, and neither setter clears or fills the other.
    /// </summary>
    public Token Token { set { _token = value; } }
    [Export("xToken")]
    public string TokenExposed { set { _tokenExposed = value; } }
    private Token _token;
    private string _tokenExposed;

    [Export("xCommand")]
    public string Command { set { _command = value; } }
    [Export("xCardNum")]
    public string CardNumber { set { _cardNum = value; } }
    /// <summary>
    /// Stored as given; if never set the field keeps the int default of 0, and negative values are
    /// not rejected here.
    /// </summary>
    [Export("VP3300TransactionTimeout")]
    public int VP3300TransactionTimeout { set { _vp3300TransactionTimeout = value; } }
    /// <summary>
    /// ExpirationDate and ExpDate write to different fields, so a DateTime set from managed code
    /// and a string set through xExp can disagree; nothing here converts between them, and an unset
    /// DateTime stays DateTime.MinValue.
    /// </summary>
    public DateTime ExpirationDate { set { _expDate = value; } }
    [Export("xExp")]
    public string ExpDate { set { _expDateExposed = value; } }
    [Export("xRefNum")]
    public string ReferenceNumber { set { _refnum = value; } }
    /// <summary>
    /// Kept as a double with no rounding: a native caller passing 12.5 stores 12.5 exactly, while a
    /// value such as 0.1 carries binary floating-point error. If never set it stays 0.
    /// </summary>
    [Export("xAmount")]
    public double ChargeAmount { set { _amount = value; } }
    [Export("xInvoice")]
    public string Invoice { set { _invoice = value; } }
    [Export("xPoNum")]
    public string PoNumber { set { _poNum = value; } }
    [Export("xDescription")]
    public string Description { set { _description = value; } }
    [Export("xName")]
    public string CardholderName { set { _cardholderName = value; } }
    /// <summary>
    /// Billing and shipping each have their own fields; nothing copies billing values into shipping
    /// when shipping is left empty, so any unset one stays null.
    /// </summary>
    [Export("xBillFirstName")]
    public string BillingFirstName { set { _billFirstName = value; } }
    [Export("xBillLastName")]
    public string BillingLastName { set { _billLastName = value; } }
    [Export("xBillCompany")]
    public string BillingCompany { set { _billCompany = value; } }
    [Export("xBillStreet")]
    public string BillingAddress { set { _billStreet = value; } }
    [Export("xBillStreet2")]
    public string BillingAddress2 { set { _billStreet2 = value; } }
    [Export("xBillCity")]
    public string BillingCity { set { _billCity = value; } }
    [Export("xBillState")]
    public string BillingProvince { set { _billState = value; } }
    [Export("xBillZip")]
    public string BillingPostcode { set { _billZip = value; } }
    [Export("xBillCountry")]
    public string BillingCountry { set { _billCountry = value; } }
    [Export("xBillPhone")]
    public string BillingPhoneNumber { set { _billPhone = value; } }
    [Export("xShipFirstName")]
    public string ShippingFirstName { set { _shipFirstName = value; } }
    [Export("xShipLastName")]
    public string ShippingLastName { set { _shipLastName = value; } }
    [Export("xShipCompany")]
    public string ShippingCompany { set { _shipCompany = value; } }
    [Export("xShipStreet")]
    public string ShippingAddress { set { _shipStreet = value; } }
    [Export("xShipStreet2")]
    public string ShippingAddress2 { set { _shipStreet2 = value; } }
    [Export("xShipCity")]
    public string ShippingCity { set { _shipCity = value; } }
    [Export("xShipState")]
    public string ShippingProvince { set { _shipState = value; } }
    [Export("xShipZip")]
    public string ShippingPostcode { set { _shipZip = value; } }
    [Export("xShipCountry")]
    public string ShippingCountry { set { _shipCountry = value; } }
    [Export("xShipPhone")]
    public string ShippingPhoneNumber { set { _shipPhone = value; } }
    [Export("xAuthCode")]
    public string AuthCode { set { _authCode = value; } }
    /// <summary>
    /// Both flags default to false, so a caller that never sets them gets false rather than an
    /// unset state.
    /// </summary>
    [Export("xAllowDuplicate")]
    public bool AllowDuplicate { set { _allowDuplicate = value; } }
    [Export("xCustReceipt")]
    public bool SendEmailReceipt { set { _sendEmailReceipt = value; } }
    /// <summary>
    /// Kept apart from _billEmail; setting one does not fill the other.
    /// </summary>
    [Export("xEmail")]
    public string EmailReceiptAddress { set { _emailReceiptAddress = value; } }
    /// <summary>
    /// Twenty custom slots, each mapped to its own numbered field: a value set on Custom05 lands
    /// only in _custom05, and there is no indexer or collection over them.
    /// </summary>
    [Export("xCustom01")]
    public string Custom01 { set { _custom01 = value; } }
    [Export("xCustom02")]
    public string Custom02 { set { _custom02 = value; } }
    [Export("xCustom03")]
    public string Custom03 { set { _custom03 = value; } }
    [Export("xCustom04")]
    public string Custom04 { set { _custom04 = value; } }
    [Export("xCustom05")]
    public string Custom05 { set { _custom05 = value; } }
    [Export("xCustom06")]
    public string Custom06 { set { _custom06 = value; } }
    [Export("xCustom07")]
    public string Custom07 { set { _custom07 = value; } }
    [Export("xCustom08")]
    public string Custom08 { set { _custom08 = value; } }
    [Export("xCustom09")]
    public string Custom09 { set { _custom09 = value; } }
    [Export("xCustom10")]
    public string Custom10 { set { _custom10 = value; } }
    [Export("xCustom11")]
    public string Custom11 { set { _custom11 = value; } }
    [Export("xCustom12")]
    public string Custom12 { set { _custom12 = value; } }
    [Export("xCustom13")]
    public string Custom13 { set { _custom13 = value; } }
    [Export("xCustom14")]
    public string Custom14 { set { _custom14 = value; } }
    [Export("xCustom15")]
    public string Custom15 { set { _custom15 = value; } }
    [Export("xCustom16")]
    public string Custom16 { set { _custom16 = value; } }
    [Export("xCustom17")]
    public string Custom17 { set { _custom17 = value; } }
    [Export("xCustom18")]
    public string Custom18 { set { _custom18 = value; } }
    [Export("xCustom19")]
    public string Custom19 { set { _custom19 = value; } }
    [Export("xCustom20")]
    public string Custom20 { set { _custom20 = value; } }
    /// <summary>
    /// From here on the properties have no Export attribute, so they can be set only from managed
    /// code.
    /// </summary>
    public string BillingEmail { set { _billEmail = value; } }
    public string Cvv { set { _cvv = value; } }
    public string Address { set { _address = value; } }
    public string AvsZip { set { _avsZip = value; } }
    public string Signature { set { _signature = value; } }
    public string CustomerId { set { _customerId = value; } }
    public bool UseClientIp { set { _useClientIp = value; } }
    public string UserName { set { _username = value; } }
    /// <summary>
    /// Nullable, so null keeps "not given" apart from a zero amount: setting Tax = 0 stores 0, not
    /// null. Tip works the same way.
    /// </summary>
    public double? Tax { set { _tax = value; } }
    public double? Tip { set { _tip = value; } }
    /// <summary>
    /// Mobile numbers go to fields separate from _billPhone and _shipPhone, so a caller must set
    /// each kind of phone number on its own.
    /// </summary>
    public string BillingMobileNumber { set { _mobilePhoneBillTo = value; } }
    public string ShippingMobileNumber { set { _mobilePhoneShipTo = value; } }
    public bool SendSMSReceipt { set { _sendSMSReceipt = value; } }

    /// <summary>
    /// Backing fields for the setters above: each property has exactly one field, and no setter
    /// writes to any field but its own.
    /// </summary>
    private string _command;
    private string _cardNum;
    private int _vp3300TransactionTimeout;
    private DateTime _expDate;
    private string _expDateExposed;
    private string _refnum;
    private double _amount;
    private string _invoice;
    private string _poNum;
    private string _description;
    private string _cardholderName;
    private string _billFirstName;
    private string _billLastName;
    private string _billCompany;
    private string _billStreet;
    private string _billStreet2;
    private string _billCity;
    private string _billState;
    private string _billZip;
    private string _billCountry;
    private string _billPhone;
    private string _shipFirstName;
    private string _shipLastName;
    private string _shipCompany;
    private string _shipStreet;
    private string _shipStreet2;
    private string _shipCity;
    private string _shipState;
    private string _shipZip;
    private string _shipCountry;
    private string _shipPhone;
    private string _authCode;
    private bool _allowDuplicate;
    private bool _sendEmailReceipt;
    private string _emailReceiptAddress;
    private string _custom01;
    private string _custom02;
    private string _custom03;
    private string _custom04;
    private string _custom05;
    private string _custom06;
    private string _custom07;
    private string _custom08;
    private string _custom09;
    private string _custom10;
    private string _custom11;
    private string _custom12;
    private string _custom13;
    private string _custom14;
    private string _custom15;
    private string _custom16;
    private string _custom17;
    private string _custom18;
    private string _custom19;
    private string _custom20;
    private string _billEmail;
    private string _cvv;
    private string _address;
    private string _avsZip;
    private string _signature;
    private string _customerId;
    private bool _useClientIp;
    private string _username;
    private double? _tax;
    private double? _tip;
    private string _mobilePhoneBillTo;
    private string _mobilePhoneShipTo;
    private bool _sendSMSReceipt;
}
