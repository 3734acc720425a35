/*
 * Provides a write-only request object for the ISDKPaymentEngineNamingRequest contract. Every
 * property has a setter but no getter, and each setter body is empty, so every assigned value is
 * dropped. No instance holds any state, and the order of assignments makes no difference. The
 * constructor and every accessor carry NoInlining, which makes each one a real method call that
 * the JIT does not fold into its caller.
 */
using System.Runtime.CompilerServices;
using xCore;

namespace BelviLix.Common
{
	public class PaymentEngineRequest : ISDKPaymentEngineNamingRequest
	{
		/// <summary>
		/// The constructor has an empty body, and the class declares no fields, so a new instance
		/// has nothing to set up.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PaymentEngineRequest() { }
		/// <summary>
		/// Setting true or false has the same effect, since the setter does not store the value.
		/// </summary>
		public bool EnableTipPrompt { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		/// <summary>
		/// Each string setter accepts null, empty or any length without a check, because none of
		/// them reads its value.
		/// </summary>
		public string xExternalRequestId { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCommand { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xDescription { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xInvoice { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xPONum { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		/// <summary>
		/// Like the other bool members, this value is discarded, so setting it to true changes
		/// nothing later on in this object.
		/// </summary>
		public bool xAllowDuplicate { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xStreet { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xName { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		/// <summary>
		/// The amount is a double, as are xTax and xTip. Because the setter ignores the value,
		/// there is no rounding or range check: 12.345, 0 and -5.0 are all accepted alike.
		/// </summary>
		public double xAmount { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		/// <summary>
		/// Nothing is kept after assignment, so this object never retains a copy of the string set
		/// here.
		/// </summary>
		public string xCVV { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xEmail { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xExp { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xZip { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustReceipt { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xSignature { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public double xTax { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public double xTip { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		/// <summary>
		/// The billing fields from here to xBillMobile match the shipping fields that follow one
		/// for one, and each pair is handled the same way.
		/// </summary>
		public string xBillFirstName { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xBillLastName { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xBillCompany { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xBillStreet { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xBillStreet2 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xBillCity { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xBillState { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xBillZip { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xBillCountry { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xBillPhone { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xBillMobile { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xShipFirstName { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xShipLastName { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xShipCompany { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xShipStreet { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xShipStreet2 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xShipCity { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xShipState { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xShipZip { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xShipCountry { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xShipPhone { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xShipMobile { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		/// <summary>
		/// Twenty numbered string slots, xCustom01 through xCustom20, start here. They behave
		/// identically, and their numbering has no effect inside this class.
		/// </summary>
		public string xCustom01 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom02 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom03 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom04 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom05 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom06 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom07 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom08 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom09 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom10 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom11 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom12 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom13 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom14 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom15 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom16 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom17 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom18 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom19 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustom20 { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xCustomerID { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string xAuthCode { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		/// <summary>
		/// This is one of exactly three bool members, with EnableTipPrompt and xAllowDuplicate.
		/// Like the rest, it stores nothing.
		/// </summary>
		public bool xUseClientIP { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		/// <summary>
		/// This is the last member, and it has the same setter-only, NoInlining shape as every
		/// other property in the class.
		/// </summary>
		public string xUserName { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	}
}
