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
            DictionaryPrint DPrint = new DictionaryPrint(PrinterName, SystemFonts.DefaultFont);
            xGatewayReceipt.GenerateReceiptData(Response, solvodexCoreF.Global_RegisterReceipt, false);
            if (!(solvodexCoreF.Global_RegisterReceipt.Count == 0))
                DPrint.ConcatenateLines(solvodexCoreF.Global_RegisterReceipt.Translate(LanguageCulture));
            DPrint.Print();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrintCustomerReceipt(Transaction.Response Response, string PrinterName, Receipt.EnumLanguage LanguageCulture)
        {
            DictionaryPrint DPrint = new DictionaryPrint(PrinterName, SystemFonts.DefaultFont);
            xGatewayReceipt.GenerateReceiptData(Response, solvodexCoreF.Global_CustomerReceipt, false);
            if (!(solvodexCoreF.Global_CustomerReceipt.Count == 0))
                DPrint.ConcatenateLines(solvodexCoreF.Global_CustomerReceipt.Translate(LanguageCulture));
            DPrint.Print();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GenerateReceiptData(Transaction.Response response, Receipt r, bool isReprintFromReporting)
        {
            AddReceiptBody3(response, r, isReprintFromReporting);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddReceiptBody3(Transaction.Response response, Receipt r, bool isReprintFromReporting)
        {

            string copyLine;
            string errorMessage;
            switch (r.Copy)
            {
                case -1:
                    {
                        if (r.HasEBT == true)
                        {
                            AddRemainingBalanceEbtw(response, solvodexCoreF.Receipt_EBTW_RemainingBalance, isReprintFromReporting);
                        }

                        r.Add(""); // don't remove me!
                        r.AddHeader1();
                        r.AddHeader2();
                        r.AddHeader3();
                        // Main
                        switch (response.Status)
                        {
                            case Transaction.Response.TransactionStatus.Approved:
                                {
                                    r.AddMessage(response.AuthMessage + " " + ((response.RegulatoryResponseCode == "R") ? xGatewayReceipt.MSG_according_to_my_card_issuer_agreement : string.Empty));
                                    r.AddApprovalCode();
                                    r.AddTransactionId();
                                    r.AddAuthorizedAmount();
                                    break;
                                }

                            case Transaction.Response.TransactionStatus.PartialApproved:
                                {
                                    r.AddMessage(response.AuthMessage + " " + ((response.RegulatoryResponseCode == "R") ? xGatewayReceipt.MSG_according_to_my_card_issuer_agreement : string.Empty));
                                    r.AddApprovalCode();
                                    r.AddTransactionId();
                                    r.AddAuthorizedAmount();
                                    r.Add(xGatewayReceipt.MSG_Balance, response.RemainingBalance);
                                    break;
                                }

                            case Transaction.Response.TransactionStatus.Declined:
                                {
                                    // Messages should always be shortened to fit a line
                                    r.AddMessage(response.RegulatoryResponseCode == "R" ? xGatewayReceipt.MSG_according_to_my_card_issuer_agreement : response.AuthMessage);
                                    r.AddTransactionId();
                                    r.AddTransactionAmount();
                                    break;
                                }

                            case Transaction.Response.TransactionStatus.Timeout:
                                {
                                    r.AddMessage(xGatewayReceipt.MSG_Timed_out_on_User_Input);
                                    r.AddTransactionAmount();
                                    break;
                                }

                            case Transaction.Response.TransactionStatus.Cancelled:
                                {
                                    r.AddMessage(xGatewayReceipt.MSG_Cancelled_by_User);
                                    r.AddTransactionAmount();
                                    break;
                                }

                            default:
                                {
                                    errorMessage = "Unknown error";
                                    if (!string.IsNullOrEmpty(response.ErrorMessage))
                                    {
                                        errorMessage = response.ErrorMessage;
                                    }

                                    r.AddMessage(errorMessage);
                                    r.AddTransactionAmount();
                                    break;
                                }
                        }

                        // Merchant Copy
                        if (r.IsMerchantCopy == true)
                        {
                            r.AddMessage("");
                            r.AddSignature();
                        }
                        else
                        {
                            r.AddMessage("");
                            r.AddMessage(xGatewayReceipt.MSG_Thank_you_for_your_patronage + (response.TransactionType == "GIFCRD" ? ". " : "! ") + xGatewayReceipt.MSG_Refunds_can_be_obtained_within_30_days + " " + xGatewayReceipt.MSG_of_purchase_with_receipt + ".");
                        }

                        r.Add("");
                        r.AddFooter1();
                        r.AddFooter2();
                        r.AddFooter3();
                        break;
                    }

                default:
                    {
                        copyLine = "Copy #" + r.Copy.ToString() + " - " + (r.IsMerchantCopy == true ? xGatewayReceipt.MSG_MERCHANT_COPY : xGatewayReceipt.MSG_CUSTOMER_COPY) + "#End";
                        r.Add(copyLine);
                        break;
                    }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddRemainingBalanceEbtw(Transaction.Response response, List<EwicBalance> remainingBalanceOnReceipt, bool isReprintFromReporting)
        {
            remainingBalanceOnReceipt.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddSignature(Receipt R, solvodexDictionaryLines Receipt)
        {

            if (R.ReceiptTemplate.Disabled == true)
            {
                return;
            }

            Receipt.Add("");
            Receipt.Add("");
            if (!string.IsNullOrEmpty(R.SignatureLine1))
            {
                Receipt.Add(R.SignatureLine1);
            }

            Receipt.Add(R.SignatureLine2);
            if (!string.IsNullOrEmpty(R.SignatureLine3))
            {
                Receipt.Add(R.SignatureLine3);
            }
        }
    }
}
