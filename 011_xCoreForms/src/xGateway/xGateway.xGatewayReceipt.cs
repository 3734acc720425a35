/*
 * Builds receipt text for a gateway transaction response and sends it to a printer. The two print
 * methods fill a shared global Receipt through GenerateReceiptData, translate it into the
 * requested language, append the result to a DictionaryPrint and print it. AddReceiptBody3 decides
 * the content. It writes either a full receipt of headers, status-specific lines, a signature or
 * thank-you block and footers, or a single copy-marker line. The MSG constants are the English
 * texts placed on receipts before translation.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using xCore.xGateway;

namespace xCore.Forms.xGateway
{
    public sealed class xGatewayReceipt
    {
        public const string MSG_Amount = "Amount";
        public const string MSG_ServiceFee = "Service Fee";
        public const string MSG_ConvenienceFee = "Convenience Fee";
        public const string MSG_Balance = "Balance";
        public const string MSG_TotalPayments = "Total Payments";
        public const string MSG_Batch = "Batch #:";
        public const string MSG_Date_Time = "Date/Time:";
        public const string MSG_MERCHANT_COPY = "MERCHANT COPY";
        public const string MSG_CUSTOMER_COPY = "CUSTOMER COPY";
        public const string MSG_Unknown_CVM = "Unknown CVM:";
        public const string MSG_Declined_by_host_or_by_card = "Declined by host or by card";
        public const string MSG_Communication_Error = "Communication Error";
        public const string MSG_Cancelled_by_User = "Cancelled by User";
        public const string MSG_Timed_out_on_User_Input = "Timed out on User Input";
        public const string MSG_Transaction_Function_Not_Completed = "Transaction/Function Not Completed";
        public const string MSG_Batch_Empty = "Batch Empty";
        public const string MSG_Declined_by_Merchant = "Declined by Merchant";
        public const string MSG_Invalid_ECR_Parameter = "Invalid ECR Parameter";
        public const string MSG_Terminal_busy_or_in_Stand_Alone_mode = "Terminal busy or in Stand-Alone mode";
        public const string MSG_Thank_you_for_your_patronage = "Thank you for your patronage";
        public const string MSG_Refunds_can_be_obtained_within_30_days = "Refunds can be obtained within 30 days";
        public const string MSG_of_purchase_with_receipt = "of purchase with receipt";
        public const string MSG_I_agree_to_pay_the_above_total = "I agree to pay the above total";
        public const string MSG_according_to_my_card_issuer_agreement = "according to my card issuer agreement.";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrintMerchantReceipt(Transaction.Response Response, string PrinterName, Receipt.EnumLanguage LanguageCulture)
        {
            // Uses the system default font rather than DictionaryPrint's own default font.
            DictionaryPrint DPrint = new DictionaryPrint(PrinterName, SystemFonts.DefaultFont);
            // Writes into the shared static Global_RegisterReceipt rather than a local receipt;
            // isReprintFromReporting is false for this normal print.
            xGatewayReceipt.GenerateReceiptData(Response, solvodexCoreF.Global_RegisterReceipt, false);
            // Lines are appended only when the receipt has content, but Print is called either
            // way.
            if (!(solvodexCoreF.Global_RegisterReceipt.Count == 0))
                DPrint.ConcatenateLines(solvodexCoreF.Global_RegisterReceipt.Translate(LanguageCulture));
            DPrint.Print();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrintCustomerReceipt(Transaction.Response Response, string PrinterName, Receipt.EnumLanguage LanguageCulture)
        {
            DictionaryPrint DPrint = new DictionaryPrint(PrinterName, SystemFonts.DefaultFont);
            // Follows the same flow as the merchant receipt, using Global_CustomerReceipt instead.
            xGatewayReceipt.GenerateReceiptData(Response, solvodexCoreF.Global_CustomerReceipt, false);
            if (!(solvodexCoreF.Global_CustomerReceipt.Count == 0))
                DPrint.ConcatenateLines(solvodexCoreF.Global_CustomerReceipt.Translate(LanguageCulture));
            DPrint.Print();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GenerateReceiptData(Transaction.Response response, Receipt receipt, bool isReprintFromReporting)
        {
            AddReceiptBody3(response, receipt, isReprintFromReporting);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddReceiptBody3(Transaction.Response response, Receipt receipt, bool isReprintFromReporting)
        {

            string copyLine;
            string errorMessage;
            // Copy -1 selects the full receipt; any other value adds one marker line in place of
            // the body.
            switch (receipt.Copy)
            {
                case -1:
                    {
                        // For EBT receipts, the shared Receipt_EBTW_RemainingBalance list is first
                        // cleared by AddRemainingBalanceEbtw.
                        if (receipt.HasEBT == true)
                        {
                            AddRemainingBalanceEbtw(response, solvodexCoreF.Receipt_EBTW_RemainingBalance, isReprintFromReporting);
                        }

                        receipt.Add(""); // don't remove me!
                        receipt.AddHeader1();
                        receipt.AddHeader2();
                        receipt.AddHeader3();
                        // Main
                        switch (response.Status)
                        {
                            case Transaction.Response.TransactionStatus.Approved:
                                {
                                    // When RegulatoryResponseCode is "R", the agreement text is
                                    // appended after the auth message; otherwise the message ends
                                    // with a trailing space. Example: "APPROVED" with code R
                                    // becomes "APPROVED according to my card issuer agreement.".
                                    receipt.AddMessage(response.AuthMessage + " " + ((response.RegulatoryResponseCode == "R") ? xGatewayReceipt.MSG_according_to_my_card_issuer_agreement : string.Empty));
                                    receipt.AddApprovalCode();
                                    receipt.AddTransactionId();
                                    receipt.AddAuthorizedAmount();
                                    break;
                                }

                            case Transaction.Response.TransactionStatus.PartialApproved:
                                {
                                    receipt.AddMessage(response.AuthMessage + " " + ((response.RegulatoryResponseCode == "R") ? xGatewayReceipt.MSG_according_to_my_card_issuer_agreement : string.Empty));
                                    receipt.AddApprovalCode();
                                    receipt.AddTransactionId();
                                    receipt.AddAuthorizedAmount();
                                    // Partial approvals print the same lines as approvals, plus a
                                    // Balance line showing the remaining balance.
                                    receipt.Add(xGatewayReceipt.MSG_Balance, response.RemainingBalance);
                                    break;
                                }

                            // For a decline with code R, the agreement text replaces the auth
                            // message instead of being appended. Declines print the transaction
                            // amount rather than an authorized amount.
                            case Transaction.Response.TransactionStatus.Declined:
                                {
                                    // Messages should always be shortened to fit a line
                                    receipt.AddMessage(response.RegulatoryResponseCode == "R" ? xGatewayReceipt.MSG_according_to_my_card_issuer_agreement : response.AuthMessage);
                                    receipt.AddTransactionId();
                                    receipt.AddTransactionAmount();
                                    break;
                                }

                            case Transaction.Response.TransactionStatus.Timeout:
                                {
                                    // Timeouts and cancellations use fixed texts and print no
                                    // transaction id.
                                    receipt.AddMessage(xGatewayReceipt.MSG_Timed_out_on_User_Input);
                                    receipt.AddTransactionAmount();
                                    break;
                                }

                            case Transaction.Response.TransactionStatus.Cancelled:
                                {
                                    receipt.AddMessage(xGatewayReceipt.MSG_Cancelled_by_User);
                                    receipt.AddTransactionAmount();
                                    break;
                                }

                            default:
                                {
                                    // Falls back to "Unknown error" when the response's error
                                    // message is null or empty.
                                    errorMessage = "Unknown error";
                                    if (!string.IsNullOrEmpty(response.ErrorMessage))
                                    {
                                        errorMessage = response.ErrorMessage;
                                    }

                                    receipt.AddMessage(errorMessage);
                                    receipt.AddTransactionAmount();
                                    break;
                                }
                        }

                        // Merchant Copy
                        if (receipt.IsMerchantCopy == true)
                        {
                            // A merchant copy gets a blank line and the receipt's own signature
                            // block; a customer copy gets the thank-you and refund notice instead.
                            receipt.AddMessage("");
                            receipt.AddSignature();
                        }
                        else
                        {
                            receipt.AddMessage("");
                            // Gift card transactions (type GIFCRD) join the two sentences with a
                            // period; all others use an exclamation mark.
                            receipt.AddMessage(xGatewayReceipt.MSG_Thank_you_for_your_patronage + (response.TransactionType == "GIFCRD" ? ". " : "! ") + xGatewayReceipt.MSG_Refunds_can_be_obtained_within_30_days + " " + xGatewayReceipt.MSG_of_purchase_with_receipt + ".");
                        }

                        receipt.Add("");
                        receipt.AddFooter1();
                        receipt.AddFooter2();
                        receipt.AddFooter3();
                        break;
                    }

                default:
                    {
                        // Example: Copy 2 on a customer receipt adds "Copy #2 - CUSTOMER
                        // COPY#End".
                        copyLine = "Copy #" + receipt.Copy.ToString() + " - " + (receipt.IsMerchantCopy == true ? xGatewayReceipt.MSG_MERCHANT_COPY : xGatewayReceipt.MSG_CUSTOMER_COPY) + "#End";
                        receipt.Add(copyLine);
                        break;
                    }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddRemainingBalanceEbtw(Transaction.Response response, List<EwicBalance> remainingBalanceOnReceipt, bool isReprintFromReporting)
        {
            // Only clears the list; response and isReprintFromReporting are not read.
            remainingBalanceOnReceipt.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddSignature(Receipt receipt, solvodexDictionaryLines lines)
        {

            // A disabled receipt template gets no signature lines at all.
            if (receipt.ReceiptTemplate.Disabled == true)
            {
                return;
            }

            lines.Add("");
            lines.Add("");
            if (!string.IsNullOrEmpty(receipt.SignatureLine1))
            {
                lines.Add(receipt.SignatureLine1);
            }

            lines.Add(receipt.SignatureLine2);
            if (!string.IsNullOrEmpty(receipt.SignatureLine3))
            {
                lines.Add(receipt.SignatureLine3);
            }
        }
    }
}
