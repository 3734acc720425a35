namespace BelviLix.Common
{
    /// <summary>
    /// A payment-engine (terminal) transaction request under the gateway's field names; the SDK's
    /// request objects and the terminal library's request take it.
    /// </summary>
    public interface ISDKPaymentEngineNamingRequest
    {
        bool EnableTipPrompt { set; }
        string xExternalRequestId { set; }
        string xCommand { set; }
        string xDescription { set; }
        string xInvoice { set; }
        string xPONum { set; }
        bool xAllowDuplicate { set; }
        string xStreet { set; }
        string xName { set; }
        double xAmount { set; }
        string xCVV { set; }
        string xEmail { set; }
        string xExp { set; }
        string xZip { set; }
        string xCustReceipt { set; }
        string xSignature { set; }
        double xTax { set; }
        double xTip { set; }
        string xBillFirstName { set; }
        string xBillLastName { set; }
        string xBillCompany { set; }
        string xBillStreet { set; }
        string xBillStreet2 { set; }
        string xBillCity { set; }
        string xBillState { set; }
        string xBillZip { set; }
        string xBillCountry { set; }
        string xBillPhone { set; }
        string xBillMobile { set; }
        string xShipFirstName { set; }
        string xShipLastName { set; }
        string xShipCompany { set; }
        string xShipStreet { set; }
        string xShipStreet2 { set; }
        string xShipCity { set; }
        string xShipState { set; }
        string xShipZip { set; }
        string xShipCountry { set; }
        string xShipPhone { set; }
        string xShipMobile { set; }
        string xCustom01 { set; }
        string xCustom02 { set; }
        string xCustom03 { set; }
        string xCustom04 { set; }
        string xCustom05 { set; }
        string xCustom06 { set; }
        string xCustom07 { set; }
        string xCustom08 { set; }
        string xCustom09 { set; }
        string xCustom10 { set; }
        string xCustom11 { set; }
        string xCustom12 { set; }
        string xCustom13 { set; }
        string xCustom14 { set; }
        string xCustom15 { set; }
        string xCustom16 { set; }
        string xCustom17 { set; }
        string xCustom18 { set; }
        string xCustom19 { set; }
        string xCustom20 { set; }
        string xCustomerID { set; }
        string xAuthCode { set; }
        bool xUseClientIP { set; }
        string xUserName { set; }

        /// <summary>
        /// What the SDK's engine reads back to send to the terminal (the SDK's request objects give them; a request that
        /// gives none sends no command and no amount).
        /// </summary>
        string Command => null;
        double Amount => 0;
        double Tax => 0;
        double Tip => 0;
        bool TipPrompt => false;
    }
}
