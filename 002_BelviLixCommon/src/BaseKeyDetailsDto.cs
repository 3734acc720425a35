/*
 * Describes an account key's settings: numeric and text values, e-mail addresses and toggles, and
 * a long run of boolean Allow_ flags grouped by prefix. Each private field pairs with a public
 * property of the same name minus the leading double underscore. Every property has only a set
 * accessor, and its body is empty, so assignments leave the fields at their defaults (0, false or
 * null). Under System.Text.Json, the public parameterless constructor and the setters let a
 * deserializer build an instance and call each setter, but with no getters the serializer writes
 * none of these properties.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace BelviLix.Common;
/// <summary>
/// Not sealed and has no explicit base type, so other types can derive from it and inherit the
/// whole set of write-only properties and hidden fields.
/// </summary>
public class BaseKeyDetailsDto
{
	/// <summary>
	/// DebuggerBrowsable(Never) hides this field, and every other backing field here, from debugger
	/// variable windows, so only the public properties show while stepping through code. As an int,
	/// it stays 0 unless something assigns it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int __DDB_Revision;
	/// <summary>
	/// A string field, so it defaults to null. Nothing in this class parses it as a date or checks
	/// its format.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __DDB_ModifiedDate;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __DDB_ModifiedBy;
	/// <summary>
	/// Plain int that defaults to 0. No range or uniqueness rule is enforced here.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int __Index1;
	/// <summary>
	/// Defaults to false. No other member here reads or depends on it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __IsMasterKey;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __KeyDescription;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __KeyType;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __EmailAddress;
	/// <summary>
	/// Defaults to false, and no property here is disabled or skipped because of it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Inactive;
	/// <summary>
	/// Held as one string. Nothing in this class splits, trims or validates it, so the separator
	/// and address format are fixed only by whatever code reads the value.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __WhiteList_ServerIPs;
	/// <summary>
	/// The e-mail settings come in toggle and address pairs, but each part is a separate member.
	/// This class enforces no link between them, so an address can be set while its toggle is
	/// false.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __Email_DefaultTo;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __Email_Alerts;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __Email_AlertsOverrideTo;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __Email_FraudOrderDefaultTo;
	/// <summary>
	/// The guaranteed and non-guaranteed fraud toggles are independent bools, so both, one or
	/// neither can be true. Each has its own OverrideTo string beside it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Email_FraudOrderNonGuaranteed;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __Email_FraudOrderNonGuaranteedOverrideTo;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Email_FraudOrderGuaranteed;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __Email_FraudOrderGuaranteedOverrideTo;
	/// <summary>
	/// The approved and not-approved mail toggles are separate fields. Setting one does not imply
	/// or clear the other.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __SendTransactionApprovedEmail;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __SendTransactionNotApprovedEmail;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Email_Receipts;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __Email_ReceiptsOverrideTo;
	/// <summary>
	/// Sender address and sender display name are held apart. Neither is required for the other to
	/// be set.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __Merchant_EmailReceiptFrom;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __Merchant_EmailReceiptFromName;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __EmailReceipts_DeclinedTransactions;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __ShowGiftCardNum_ReportLiability;
	/// <summary>
	/// Starts the account-level Allow_ flags, which come before the per-operation ones. Like every
	/// bool here, each defaults to false.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_BoardBelvilixGoAccount;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_SendSms;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_MerchantRegistration;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_ExecuteAction;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_IPNSettings;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_FraudSettings;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_AdvancedFraudFeaturesSettings;
	/// <summary>
	/// A bool with no Allow_ prefix, so it sits among the permission flags without being one of
	/// their group.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __ConvertVoidToIgnoreVoid;
	/// <summary>
	/// Free-form string defaulting to null. No fixed list of roles is checked here, so any text is
	/// accepted.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __Role;
	/// <summary>
	/// Starts the per-operation permission flags, grouped by prefix (CC_, Check_, Gift_, Ebtfs_,
	/// Ebtcb_, EbtOnline_, Ebtw_, Report_ and others). A fresh instance has every one of them
	/// false.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_Sale;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Trn_Signature;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_AuthOnly;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_PostAuth;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_Adjust;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_AvsOnly;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_Capture;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_SplitCapture;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_AuthClose;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_Uncapture;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_Balance;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_Void;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_VoidRelease;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_VoidRefund;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_Refund;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_Credit;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_CreditVoid;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_Authenticate;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_Lookup;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_Authenticate3D;
	/// <summary>
	/// Check_ group. It mirrors several CC_ operations, but each flag is independent of its CC_
	/// counterpart.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Check_Sale;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Check_Credit;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Check_Void;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Check_VoidRefund;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Check_Refund;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Check_Adjust;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Check_Save;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_Save;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Cash_Sale;
	/// <summary>
	/// This Fraud_ flag stands apart from the Fraud_ReSubmit, Fraud_Submit and Fraud_Adjust fields
	/// at the end, so a search for fraud flags needs to cover both places.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Fraud_Save;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Crypto_Initiate;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Crypto_Sale;
	/// <summary>
	/// Gift_ group. Each operation has its own flag, and none implies another.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Gift_Issue;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Gift_Redeem;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Gift_Balance;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Gift_Adjust;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Gift_AddCard;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Gift_Enroll;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Gift_Expire;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Gift_Activate;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Gift_Deactivate;
	/// <summary>
	/// Ebtfs_ group, followed by the Ebtcb_, EbtOnline_ and Ebtw_ groups. Each prefix keeps its own
	/// flags even where operation names repeat across groups.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtfs_Sale;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtfs_Return;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtfs_Voucher;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtfs_AuthOnly;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtfs_Void;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtfs_Balance;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtcb_Cash;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtcb_Sale;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtcb_Void;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtcb_AuthOnly;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtcb_Balance;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_EbtOnline_Balance;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_EbtOnline_FsSale;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_EbtOnline_CbSale;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_EbtOnline_Refund;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_EbtOnline_Void;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtw_AuthOnly;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtw_Balance;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtw_Voucher;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtw_Sale;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtw_Capture;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtw_Credit;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Ebtw_Void;
	/// <summary>
	/// CC_Settle is placed after the Ebtw_ group rather than with the other CC_ flags, so CC_
	/// searches by position will miss it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_CC_Settle;
	/// <summary>
	/// Report_ group. Each report flag is a separate bool.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_Approved;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_Other;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_Auth;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_Declined;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_Batch;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_Transaction;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_Transactions;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_EbtwAPL;
	/// <summary>
	/// Report_All is its own field. Nothing here sets the other Report_ flags from it or derives it
	/// from them.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_All;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_GiftApproved;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_GiftSummary;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_GiftDetailed;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_Liability;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_Net;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Report_Related;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Summary;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Grant_Recommendation;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Grant_Void;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Grant_Refund;
	/// <summary>
	/// EMV_ and OMX_ flags follow, again as independent bools.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_EMV_AID;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_EMV_CAPK;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_OMX_Adjust;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_OMX_Unhold;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_OMX_Cancel;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_OMX_OrderInfo;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_L3Add;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_L3Del;
	/// <summary>
	/// The remaining Fraud_ flags close the field list.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Fraud_ReSubmit;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Fraud_Submit;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool __Allow_Fraud_Adjust;
	/// <summary>
	/// Holds the same text as the JsonPropertyName attribute on KeyId, but the attribute repeats
	/// the literal instead of using this constant. Renaming one does not change the other, so keep
	/// both in step.
	/// </summary>
	private const string KeyIdJSON = "KeyId";
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __KeyId;
	/// <summary>
	/// Matches the literal in Key2's JsonPropertyName attribute in the same way. The two must be
	/// edited together.
	/// </summary>
	private const string Key2JSON = "Key2";
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string __Key2;
	/// <summary>
	/// Write-only: with no get accessor, a value can be assigned but never read back through the
	/// property. The empty body also leaves __DDB_Revision at 0.
	/// </summary>
	public int DDB_Revision
	{
		// NoInlining stops the JIT from inlining this setter into callers. Each assignment stays a
		// distinct method call that shows up in stack traces and profilers.
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public string DDB_ModifiedDate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public string DDB_ModifiedBy
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	/// <summary>
	/// Under default System.Text.Json options, a JSON number such as 3 binds here. The string "3"
	/// throws JsonException unless NumberHandling allows reading numbers from strings, and that
	/// check happens before the empty setter runs.
	/// </summary>
	public int Index1
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	/// <summary>
	/// During deserialization a bool property needs a true or false token. A string "true" or a
	/// null token throws JsonException under default options, even though the setter would discard
	/// the value anyway.
	/// </summary>
	public bool IsMasterKey
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	/// <summary>
	/// A JSON null is accepted for string properties like this one. It is passed to the setter,
	/// which ignores it.
	/// </summary>
	public string KeyDescription
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public string KeyType
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public string EmailAddress
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Inactive
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	/// <summary>
	/// Without JsonPropertyName, the JSON name is the C# name as written, including underscores.
	/// Under default options matching is case-sensitive, so "whiteList_ServerIPs" would not bind
	/// here.
	/// </summary>
	public string WhiteList_ServerIPs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public string Email_DefaultTo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public string Email_Alerts
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public string Email_AlertsOverrideTo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public string Email_FraudOrderDefaultTo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Email_FraudOrderNonGuaranteed
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public string Email_FraudOrderNonGuaranteedOverrideTo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Email_FraudOrderGuaranteed
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public string Email_FraudOrderGuaranteedOverrideTo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool SendTransactionApprovedEmail
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool SendTransactionNotApprovedEmail
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Email_Receipts
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public string Email_ReceiptsOverrideTo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public string Merchant_EmailReceiptFrom
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public string Merchant_EmailReceiptFromName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool EmailReceipts_DeclinedTransactions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool ShowGiftCardNum_ReportLiability
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_BoardBelvilixGoAccount
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_SendSms
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_MerchantRegistration
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_ExecuteAction
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_IPNSettings
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_FraudSettings
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_AdvancedFraudFeaturesSettings
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool ConvertVoidToIgnoreVoid
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	/// <summary>
	/// The string is passed to the setter unchanged. No trimming or case normalisation happens
	/// here.
	/// </summary>
	public string Role
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	/// <summary>
	/// Like every Allow_ property, this one has only a setter. A caller cannot read the flag back
	/// from an instance of this class.
	/// </summary>
	public bool Allow_CC_Sale
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Trn_Signature
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_AuthOnly
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_PostAuth
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_Adjust
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_AvsOnly
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_Capture
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_SplitCapture
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_AuthClose
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_Uncapture
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_Balance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_Void
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_VoidRelease
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_VoidRefund
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_Refund
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_Credit
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_CreditVoid
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_Authenticate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_Lookup
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_Authenticate3D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Check_Sale
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Check_Credit
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Check_Void
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Check_VoidRefund
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Check_Refund
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Check_Adjust
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Check_Save
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_Save
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Cash_Sale
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Fraud_Save
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Crypto_Initiate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Crypto_Sale
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Gift_Issue
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Gift_Redeem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Gift_Balance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Gift_Adjust
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Gift_AddCard
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Gift_Enroll
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Gift_Expire
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Gift_Activate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Gift_Deactivate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtfs_Sale
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtfs_Return
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtfs_Voucher
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtfs_AuthOnly
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtfs_Void
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtfs_Balance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtcb_Cash
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtcb_Sale
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtcb_Void
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtcb_AuthOnly
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtcb_Balance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_EbtOnline_Balance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_EbtOnline_FsSale
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_EbtOnline_CbSale
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_EbtOnline_Refund
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_EbtOnline_Void
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtw_AuthOnly
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtw_Balance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtw_Voucher
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtw_Sale
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtw_Capture
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtw_Credit
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Ebtw_Void
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_CC_Settle
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_Approved
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_Other
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_Auth
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_Declined
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_Batch
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_Transaction
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_Transactions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_EbtwAPL
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	/// <summary>
	/// Assigning this does nothing to the other Report_ properties. Each Report_ setter is separate
	/// and empty.
	/// </summary>
	public bool Allow_Report_All
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_GiftApproved
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_GiftSummary
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_GiftDetailed
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_Liability
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_Net
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Report_Related
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Summary
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Grant_Recommendation
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Grant_Void
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Grant_Refund
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_EMV_AID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_EMV_CAPK
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_OMX_Adjust
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_OMX_Unhold
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_OMX_Cancel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_OMX_OrderInfo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_L3Add
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_L3Del
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Fraud_ReSubmit
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	public bool Allow_Fraud_Submit
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	/// <summary>
	/// Last of the Allow_ properties. Its setter, like the rest, has an empty body.
	/// </summary>
	public bool Allow_Fraud_Adjust
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}

	/// <summary>
	/// The attribute pins the JSON name to "KeyId" regardless of naming policy. With a camelCase
	/// policy, KeyId would otherwise map to "keyId", while the other properties without this
	/// attribute would be renamed.
	/// </summary>
	[JsonPropertyName("KeyId")]
	public string KeyId
	{
		// This setter also has an empty body, so __KeyId stays null after deserialization.
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}
	/// <summary>
	/// Pins the JSON name to "Key2", for the same reason as on KeyId.
	/// </summary>
	[JsonPropertyName("Key2")]
	public string Key2
	{
		// Empty body, so a deserialized Key2 value is not kept in __Key2.
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { }
	}

	/// <summary>
	/// Public and parameterless, which System.Text.Json needs to create an instance before calling
	/// setters. It assigns nothing, so every field starts at its type default.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public BaseKeyDetailsDto()
	{
	}
}
