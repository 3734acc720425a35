namespace BelviLix.Common
{
    /// <summary>
    /// Derives from PaymentEngine.xTransaction.Request and implements
    /// ISDKPaymentEngineNamingRequest, so one object can be held through either type. Every
    /// property it declares is write-only with an empty setter, so assignments compile but nothing
    /// is stored or checked. The compiler rejects an explicit member below unless the interface
    /// declares a member with that name, type and accessor.
    /// </summary>
    internal class PaymentEngineNamingEnsurer : PaymentEngine.xTransaction.Request, ISDKPaymentEngineNamingRequest
    {
        /// <summary>
        /// The new modifier hides a same-named base member only when the object is used as
        /// PaymentEngineNamingEnsurer. If the base type declares xAmount, then setting xAmount =
        /// 12.50 through this class drops the value. The same assignment made through a Request
        /// reference goes to the base property instead.
        /// </summary>
        public new bool EnableTipPrompt { set { } }
        /// <summary>
        /// xAmount, xTax and xTip are doubles, so an amount such as 0.1 reaches the setter as a
        /// binary floating-point value. That makes no difference here, because the setter ignores
        /// it.
        /// </summary>
        public new double xAmount { set { } }
        public new double xTax { set { } }
        public new double xTip { set { } }

        /// <summary>
        /// Explicit interface implementations can be called only through an
        /// ISDKPaymentEngineNamingRequest reference, not through the class itself. With empty
        /// bodies, null, an empty string, true or false all leave the object unchanged, as does
        /// setting the same member twice.
        /// </summary>
        string ISDKPaymentEngineNamingRequest.xExternalRequestId { set { } }
        string ISDKPaymentEngineNamingRequest.xCommand { set { } }
        string ISDKPaymentEngineNamingRequest.xDescription { set { } }
        string ISDKPaymentEngineNamingRequest.xInvoice { set { } }
        string ISDKPaymentEngineNamingRequest.xPONum { set { } }
        /// <summary>
        /// xAllowDuplicate and xUseClientIP are the only bool members on the interface side; every
        /// other explicit member here takes a string.
        /// </summary>
        bool ISDKPaymentEngineNamingRequest.xAllowDuplicate { set { } }
        string ISDKPaymentEngineNamingRequest.xStreet { set { } }
        string ISDKPaymentEngineNamingRequest.xName { set { } }
        string ISDKPaymentEngineNamingRequest.xCVV { set { } }
        string ISDKPaymentEngineNamingRequest.xEmail { set { } }
        string ISDKPaymentEngineNamingRequest.xExp { set { } }
        string ISDKPaymentEngineNamingRequest.xZip { set { } }
        string ISDKPaymentEngineNamingRequest.xCustReceipt { set { } }
        string ISDKPaymentEngineNamingRequest.xSignature { set { } }
        string ISDKPaymentEngineNamingRequest.xBillFirstName { set { } }
        string ISDKPaymentEngineNamingRequest.xBillLastName { set { } }
        string ISDKPaymentEngineNamingRequest.xBillCompany { set { } }
        string ISDKPaymentEngineNamingRequest.xBillStreet { set { } }
        string ISDKPaymentEngineNamingRequest.xBillStreet2 { set { } }
        string ISDKPaymentEngineNamingRequest.xBillCity { set { } }
        string ISDKPaymentEngineNamingRequest.xBillState { set { } }
        string ISDKPaymentEngineNamingRequest.xBillZip { set { } }
        string ISDKPaymentEngineNamingRequest.xBillCountry { set { } }
        string ISDKPaymentEngineNamingRequest.xBillPhone { set { } }
        string ISDKPaymentEngineNamingRequest.xBillMobile { set { } }
        string ISDKPaymentEngineNamingRequest.xShipFirstName { set { } }
        string ISDKPaymentEngineNamingRequest.xShipLastName { set { } }
        string ISDKPaymentEngineNamingRequest.xShipCompany { set { } }
        string ISDKPaymentEngineNamingRequest.xShipStreet { set { } }
        string ISDKPaymentEngineNamingRequest.xShipStreet2 { set { } }
        string ISDKPaymentEngineNamingRequest.xShipCity { set { } }
        string ISDKPaymentEngineNamingRequest.xShipState { set { } }
        string ISDKPaymentEngineNamingRequest.xShipZip { set { } }
        string ISDKPaymentEngineNamingRequest.xShipCountry { set { } }
        string ISDKPaymentEngineNamingRequest.xShipPhone { set { } }
        string ISDKPaymentEngineNamingRequest.xShipMobile { set { } }
        /// <summary>
        /// xCustom01 through xCustom20 make up twenty numbered string setters. Each one follows the
        /// same discard-on-set pattern.
        /// </summary>
        string ISDKPaymentEngineNamingRequest.xCustom01 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom02 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom03 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom04 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom05 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom06 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom07 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom08 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom09 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom10 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom11 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom12 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom13 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom14 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom15 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom16 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom17 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom18 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom19 { set { } }
        string ISDKPaymentEngineNamingRequest.xCustom20 { set { } }
        /// <summary>
        /// xCustomerID, xAuthCode, xUseClientIP and xUserName complete the explicit members, and
        /// each discards its value the same way.
        /// </summary>
        string ISDKPaymentEngineNamingRequest.xCustomerID { set { } }
        string ISDKPaymentEngineNamingRequest.xAuthCode { set { } }
        bool ISDKPaymentEngineNamingRequest.xUseClientIP { set { } }
        string ISDKPaymentEngineNamingRequest.xUserName { set { } }
    }
}
