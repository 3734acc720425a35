/*
 * Maps five-digit gateway error code strings to readable messages through one shared dictionary
 * that is built on first use. The class is itself a Dictionary<string, string>, so the table is
 * the object: callers read Instance and then use the ordinary indexer, TryGetValue or ContainsKey
 * with the code string the gateway returned. The private constructor is the only place entries are
 * added, and it runs on the first read of Instance. Instance then keeps the filled table in a
 * static field for every later caller. Lookup matches the key text exactly, so codes must keep
 * their leading zeros, and a code absent from the table yields no message.
 */
using System;
using System.Collections.Generic;

namespace BelviLix.Mobile.Data
{
    /// <summary>
    ///  The payment gateway API returns error code and this class converts error codes into meaning full text
    /// </summary>
    public class ErrorHandler: Dictionary<string, string>
    {
        /// <summary>
        /// Holds the table once Instance has built it, and stays null until the first read of
        /// Instance. Because the field is static, every caller in the process shares it. Any entry
        /// a caller adds, replaces or removes through the methods inherited from Dictionary is
        /// therefore seen by all later lookups, not only by that caller.
        /// </summary>
        private static ErrorHandler _instance;

         /// <summary>
        /// For network prolem we are using this error code
        /// </summary>
        public const string GatewayCustomeErrorCode = "99999";

        /// <summary>
        /// Every lookup goes through this property. The table has no entry for the
        /// GatewayCustomeErrorCode value "99999". As a result, Instance["99999"] throws
        /// KeyNotFoundException and TryGetValue returns false, so a caller that produces that code
        /// must supply its own message for it. The same holds for any gateway code not listed in
        /// the constructor. TryGetValue lets a caller fall back to its own text instead of catching
        /// the exception.
        /// </summary>
        public static ErrorHandler Instance
        {
            get
            {
                // Builds the table only when none exists yet. Without this test, every read would
                // run the constructor again, repeat all of the Add calls and hand out a fresh
                // dictionary, losing any changes made through an earlier instance. If the
                // constructor throws, _instance stays null and the next read tries again.
                if (_instance == null)
                    _instance = new ErrorHandler();
                // After the first read, every read returns the same dictionary object. Keeping the
                // returned reference and reading Instance again therefore give identical results.
                return _instance;
            }
        }

        /// <summary>
        /// The constructor is private, so no code outside the class can create a second table, and
        /// Instance is its only caller. Entries go in with Dictionary.Add, which throws
        /// ArgumentException when the key is already present, so every key below must be distinct.
        /// A repeated key would make the first read of Instance throw, and no table would be
        /// available. Keys are listed in rising numeric order apart from one out-of-place entry
        /// further down, which makes a repeat easy to spot when inserting a new code.
        /// </summary>
        private ErrorHandler()
        {
            // The success code is in the table too, so finding a code here does not by itself mean
            // the transaction failed. A caller that shows any matched text as an error needs to
            // test for "00000" first. For example, a lookup of "00000" succeeds and returns the
            // approval text rather than failing.
            this.Add("00000", "Approved");
            // This general message belongs to one specific gateway code and is not used
            // automatically for codes missing from the table. A lookup of an unlisted code such as
            // "01030" finds nothing instead of returning this entry. A caller that wants this text
            // as a fallback must ask for "09999" itself.
            this.Add("09999", "Undefined Error");
            // Matching is exact string equality with the default comparer, so the key must be the
            // five-character text with its leading zero. For example, a code parsed to the integer
            // 1000 and turned back with ToString() gives "1000", which is not found. Formatting it
            // with ToString("D5") gives "01000", which finds the message on this line. Leading
            // spaces or a trailing newline also prevent a match, so a code read from a response
            // body should be trimmed before the lookup.
            this.Add("01000", "Missing Required Variable");
            this.Add("01001", "Missing Required Tags");
            this.Add("01002", "Missing Required Fields");
            // Messages come back exactly as stored; nothing here trims them, changes their case or
            // adds punctuation. Some messages end with a full stop and most do not. A caller that
            // wants uniform display text has to normalise it after the lookup.
            this.Add("01010", "Unable to verify card ID number."); 
            this.Add("01011", "Customer Name Required");
            this.Add("01012", "More Than One Record Matches PTRANNUM, Please Use TTID");
            this.Add("01013", "AVSCode is required");
            this.Add("01014", "Bad Cardholder Account Information");
            this.Add("01015", "Invalid Issuing Bank");
            this.Add("01016", "CVV Required");
            this.Add("01017", "Invalid Street");
            this.Add("01018", "Unknown Error From Host");
            // Several messages, such as this one, use underscores instead of spaces. The lookup
            // returns them unchanged, so a screen that shows them will show the underscores unless
            // the caller replaces them.
            this.Add("01019", "Shipping_Information_Required");
            this.Add("01020", "Bank Not On File");
            this.Add("01021", "Exceeds Amount Limit");
            this.Add("01022", "Pin Required (EBT)");
            this.Add("01023", "Refund not permitted");
            this.Add("01024", "Security Voilation");
            this.Add("01025", "Invalid_Version");
            this.Add("01026", "Unmatched Return Not Allowed");
            this.Add("01027", "Void Rejected");
            this.Add("01028", "Must Allow Partial Auth");
            this.Add("01029", "AuthCode Required");
            // The numbering has gaps; for example, nothing is added for "01030" or "01034". A gap
            // is simply an absent key and behaves like any other unknown code. A new code can be
            // inserted at its numeric place without touching the neighbouring entries.
            this.Add("01031", "Batch Error");
            this.Add("01032", "Unable to parse response");
            this.Add("01033", "No Such Issuer");
            this.Add("01035", "Authonly not allowed on Debit/EBT transaction");
            this.Add("01036", "Lookup status not supported");
            this.Add("01037", "Adjustment Error");
            this.Add("01038", "Transaction Type Not Voidable");
            this.Add("01040", "Command Type Not Supported for Debit");
            this.Add("01041", "Incremental Auths Not Supported");
            this.Add("01042", "Connection Timeout");
            this.Add("01043", "No Original");
            this.Add("01044", "A capture requires that the existing transaction be an auth");
            this.Add("01045", "The original transaction cannot have this operation performed on it at this time");
            this.Add("01046", "Disconnect before response");
            this.Add("01048", "Revocation Auth");
            // This key sits out of numeric order, between "01048" and "01050". Its position has no
            // effect on lookup, because the dictionary finds entries by the hash of the key, not
            // by the order in which they were added. Code that enumerates the table should not
            // rely on sorted or insertion order, since Dictionary documents its enumeration order
            // as unspecified. A sorted listing needs an explicit ordering of the keys.
            this.Add("00104", "Login failed. The login is from an untrusted domain and cannot be used with Windows authentication");
            this.Add("01050", "Account: Invalid Length");
            this.Add("01051", "Transaction type not allowed from this source");
            this.Add("01052", "No Account");
            this.Add("01054", "Processing Institution Does Not Support That Transaction Type");
            this.Add("01055", "Bank Unavailable");
            this.Add("01057", "Pin XLate Error");
            this.Add("01058", "Merchant number does not relate to a defined bank or financial institution");
            this.Add("01059", "Auth Prohibited");
            this.Add("01060", "Partial Refund Not Allowed");
            this.Add("01062", "The sum of unit and qty minus disc plus freight plus duty plus tax must equal transaction amount");
            this.Add("01063", "Original Transaction Not Approved");
            this.Add("01064", "Unable to connect to remote server");
            this.Add("01066", "The underlying connection was closed");
            this.Add("01067", "Credits are not enabled");
            this.Add("01070", "Transaction type is not voidable. Issue refund instead.");
            this.Add("01072", "Routing: Invalid Value");
            this.Add("01073", "Account: Invalid Value");
            this.Add("01075", "Card Must Be Swiped");
            this.Add("01076", "AVS CV2 Declined");
            this.Add("01078", "Authentication Error");
            this.Add("01080", "Command Not Supported");
            this.Add("01082", "Login Failed");
            this.Add("01083", "Issuer Unavailable");
            this.Add("01084", "Account Not Issued");
            this.Add("01085", "Refused");
            this.Add("01086", "Velocity Exception");
            this.Add("01087", "Invalid Data");
            this.Add("01088", "An error occurred while receiving the HTTP response");
            this.Add("01089", "Remote Server Error");
            // This text differs from the one for "01064" by a single word, and many other codes
            // also describe connection or network failures. Classifying failures by comparing
            // message strings would therefore miss variants. Comparing the code keys is the only
            // exact test the table supports.
            this.Add("01090", "Unable to connect to the remote server");
            this.Add("01092", "Engine Required");
            this.Add("01093", "No checking account");
            this.Add("01094", "Invalid CC Account Number");
            this.Add("01095", "Terminal not identified or inactive");
            this.Add("01096", "This terminal or user id is not permitted to process this transaction type.");
            this.Add("01097", "Connection Error");
            this.Add("01098", "Host Connection Error");
            this.Add("01099", "Unknown Transaction Type");
            this.Add("01100", "Transaction Not Found");
            this.Add("01102", "Payment Initiative Not Supported");
            this.Add("01103", "CheckNum Invalid Value");
            this.Add("01105", "Unable to Auth");
            this.Add("01106", "Valid Auth Not Found");
            this.Add("01110", "Gift Issuance not allowed for this location");
            this.Add("01112", "Invalid Gift Card");
            this.Add("01113", "Invalid GiftCard Magstripe");
            this.Add("01114", "Account Already Issued");
            this.Add("01115", "Invalid Set ID");
            this.Add("01116", "cannot modify transaction during settlement");
            this.Add("01117", "Invalid data in Settlement Transaction Detail message");
            this.Add("01118", "Reference Number Not Supported");
            this.Add("01119", "Transaction is in a state that cannot be refunded");
            this.Add("01120", "Transaction already refunded");
            this.Add("01121", "Transaction not eligible for refund.");
            this.Add("01122", "The transaction ID is invalid for this transaction type");
            this.Add("01123", "Capture Not Supported");
            this.Add("01124", "Max refund amount exceeded");
            // Some messages are entirely upper case and contain comparison symbols; "01548" has
            // the same style. They come back exactly as written, so any display of them shows the
            // symbols and capitals unchanged.
            this.Add("01125", "TAX MUST BE >= 0.00 AND <= AMOUNT");
            this.Add("01126", "Invalid Order Amount (MIN)");
            this.Add("01127", "Invalid Order Amount (MAX)");
            this.Add("01128", "The provided Order has no lines in On Hold status");
            this.Add("01130", "None of the order lines specified could be updated to the specified reason.");
            this.Add("01132", "An error occurred while updating the entries");
            this.Add("01135", "Unable to retrieve expiration date");
            this.Add("01137", "CVV2 check cannot be performed as no data was supplied in the authorization request.");
            this.Add("01138", "The cc payment type and/or currency is not accepted");
            this.Add("01140", "Name On Account Required.");
            this.Add("01141", "Pin code required for credit/void");
            this.Add("01145", "This account has not been given the permission(s) required for this request.");
            this.Add("01150", "Exceeds Count Limit");
            this.Add("01151", "Refunds cannot be performed until the transaction has settled");
            // This message, like "01350" and "01751", suggests trying again, but the dictionary
            // supplies text only. Nothing in this class retries a transaction or marks a code as
            // temporary, so any such decision has to be made from the code by the caller.
            this.Add("01152", "The server is temporarily unavailable. Please try back shortly.");
            this.Add("01153", "Backend DB Error");
            this.Add("01154", "You have tried this card too many times");
            this.Add("01155", "No Credit Account");
            this.Add("01160", "Revk Pay Ordered");
            this.Add("01161", "Stop Pay Ordered");
            this.Add("01165", "Invalid Null Account Number Last Four");
            this.Add("01167", "UserName not recognized");
            this.Add("01170", "Phone Field Required");
            this.Add("01171", "Country Field Required");
            this.Add("01172", "Email Field Required");
            this.Add("01175", "Input String was not in a correct format");
            this.Add("01179", "Authenticate Failed");
            this.Add("01180", "Lookup Failed");
            this.Add("01182", "Balance Temoporarily Unavailable");
            this.Add("01184", "Network Error");
            this.Add("01185", "No Reply");
            this.Add("01187", "Merchant has been deactivated");
            this.Add("01188", "Funds can not be released for this transaction");
            this.Add("01189", "Incorrect Device Encryption");
            this.Add("01190", "Bad MID");
            this.Add("01191", "Host Drop");
            this.Add("01192", "No Response");
            this.Add("01193", "Transaction Count Exceeded Limit");
            this.Add("01194", "Amount exceeds original transaction amount.");
            this.Add("01195", "Processor returned an invalid authorization code");
            this.Add("01196", "Zip Required for Keyed Transaction");
            this.Add("01197", "Unable to connect to TSYS");
            this.Add("01198", "Processing Error Please Try Again");
            this.Add("01199", "Server Error");
            this.Add("01200", "Unable To Create Transaction. Please Contact Support.");
            this.Add("01201", "Refund amount exceeds sale amount");
            this.Add("01202", "Credit amount exceeds sale amount");
            this.Add("01203", "Amount Required");
            this.Add("01204", "Invalid Token");
            this.Add("01205", "Invalid Zip");
            this.Add("01206", "Invalid_Pin");
            this.Add("01207", "License Required");
            this.Add("01208", "Specified Key Not Found");
            this.Add("01209", "Activity Limit Exceeded");
            this.Add("01210", "Over Pin Limit");
            this.Add("01211", "Negative amount not allowed");
            this.Add("01212", "Swiping Not Allowed. Contact Support");
            this.Add("01213", "Invalid Action");
            this.Add("01214", "Unsupported Cardtype");
            this.Add("01215", "Not Authorized");
            this.Add("01217", "Account is inactive");
            this.Add("01218", "Unrecognized Trackdata Format");
            this.Add("01220", "Duplicate Keys Found");
            this.Add("01221", "Invalid GiftCard Number");
            this.Add("01222", "Unauthorized");
            this.Add("01223", "Card Number was not between 13 and 16 digits");
            this.Add("01224", "Original transaction not specified");
            this.Add("01225", "Pin Pad Error");
            this.Add("01226", "Invalid_Command");
            this.Add("01227", "Auth Declined");
            this.Add("01228", "Record Not Found");
            this.Add("01230", "Transaction Not Permitted");
            this.Add("01231", "OrderNumber is required");
            this.Add("01232", "Transaction Already Settled");
            this.Add("01233", "Account Required");
            this.Add("01234", "Eligible transaction not found");
            this.Add("01235", "Missing CardCVV");
            this.Add("01236", "Account Not Found");
            this.Add("01237", "Terminal ID Error");
            this.Add("01238", "PIN Retries Exceeded");
            this.Add("01239", "Invalid Credentials");
            this.Add("01240", "Invalid Share Group.");
            this.Add("01241", "GiftCard Already Exists");
            this.Add("01242", "Routing: Invalid Length");
            this.Add("01243", "Internal Error");
            this.Add("01244", "Credit Not Allowed");
            this.Add("01245", "Refund Not Allowed");
            this.Add("01246", "Void Not Allowed");
            this.Add("01247", "Transaction Not Allowed");
            this.Add("01248", "Order has already been imported");
            this.Add("01249", "Edit Error");
            this.Add("01251", "Card Expired");
            this.Add("01253", "Unable to locate transaction");
            this.Add("01254", "Req exceeds bal");
            this.Add("01255", "The request was aborted: Could not create SSL/TLS secure channel.");
            this.Add("01257", "Transaction amount exceeds limit");
            this.Add("01258", "Connection Failed: Possible Setup Error");
            this.Add("01259", "Stop Recurring");
            this.Add("01260", "Bad SE Number");
            this.Add("01261", "Type Not Supported");
            this.Add("01262", "Merchant does not support this card type");
            // The message for this key matches the one for "01010" apart from the final full stop.
            // The table maps codes to text, not text to codes, and several keys share the same or
            // nearly the same message. A reverse search on the text can therefore return more than
            // one code, so code that needs the gateway code should keep it rather than try to
            // recover it from the message.
            this.Add("01264", "Unable to verify card ID number");
            this.Add("01265", "Settlement Error");
            this.Add("01266", "Limit Exceeded");
            this.Add("01267", "Invalid AuthCode");
            this.Add("01269", "Invalid Software");
            this.Add("01270", "No Open Batches Found");
            this.Add("01271", "Billing_Information_Required");
            this.Add("01272", "Card Fraud");
            this.Add("01273", "Line item total must equal amount");
            this.Add("01274", "AMEXSE merchant parameter not provided");
            this.Add("01275", "Invalid Routing Number");
            this.Add("01277", "SEC Violation");
            this.Add("01278", "Invalid_Routing");
            this.Add("01279", "Amount Error");
            this.Add("01280", "Cardnumber Mismatch");
            this.Add("01286", "No Phone Number Provided");
            this.Add("01287", "Invalid_CVV");
            this.Add("01289", "Invalid Website");
            this.Add("01290", "Debit Requires Track2 Data");
            this.Add("01291", "Invalid Email");
            this.Add("01294", "Invalid Exp Length");
            this.Add("01295", "Expiration Date Must Be In Future");
            this.Add("01296", "Invalid Merchant ID");
            this.Add("01297", "Invalid Terminal ID");
            this.Add("01298", "Invalid Account");
            this.Add("01299", "Invalid Account Settings");
            this.Add("01300", "Invalid Effective Date");
            this.Add("01301", "Invalid merchant key");
            this.Add("01302", "Try_Again_Later");
            this.Add("01303", "Void of activation after account activity");
            this.Add("01304", "Edit Honor");
            this.Add("01305", "Not approved");
            // This message contains a typographic apostrophe rather than the plain ASCII one, and
            // several entries below use typographic quotes or en dashes. These characters survive
            // only if the source file keeps an encoding that can represent them, such as UTF-8.
            // Saving the file in a single-byte code page can change the text users see.
            this.Add("01306", "Call acquirer’s security");
            this.Add("01307", "Crypto box is offline");
            this.Add("01308", "Invalid Checking Account Number");
            this.Add("01309", "Accepted but not yet processed");
            this.Add("01310", "Promo location restricted");
            this.Add("01311", "Bulk activation package amount error");
            this.Add("01312", "Hard Capture, Pick Up");
            this.Add("01313", "Promotions for Internet virtual and physical cards do not match");
            this.Add("01314", "Transaction not permitted to terminal");
            this.Add("01315", "Reversal Rejected. Do not try again");
            this.Add("01316", "Bad checksum. The checksum provided is incorrect");
            this.Add("01317", "No term record on system");
            this.Add("01318", "System malfunction");
            this.Add("01319", "Internet access disabled");
            this.Add("01320", "No reason to decline");
            this.Add("01321", "Invalid status change");
            this.Add("01323", "TransArmor Service Unavailable");
            this.Add("01324", "Void/Full Reversal requests in which the Original Authorization was not found");
            this.Add("01325", "Too many transactions requested");
            this.Add("01327", "Duplicate Return");
            this.Add("01328", "Unmatched card expiry date");
            this.Add("01329", "Invalid issuer");
            this.Add("01330", "Lost card");
            this.Add("01331", "Account closed");
            this.Add("01332", "Duplicate Transaction");
            this.Add("01333", "CCV failed");
            this.Add("01334", "Decline");
            this.Add("01335", "System Error");
            this.Add("01336", "New Account Information");
            this.Add("01337", "Invalid account number");
            this.Add("01338", "Invalid Card Account");
            this.Add("01339", "Count Exceeds Limit");
            this.Add("01340", "Transaction Error");
            this.Add("01341", "Invalid EAN");
            this.Add("01342", "Target embossed card entered and Transaction count entered do not match");
            this.Add("01343", "Debit Switch Unavailable");
            this.Add("01344", "Approve VIP");
            this.Add("01345", "Violation of law");
            this.Add("01346", "Transaction destination not");
            this.Add("01347", "Expired card");
            this.Add("01348", "Already active and reloadable");
            this.Add("01349", "Already reversed");
            this.Add("01350", "Please retry");
            this.Add("01351", "Invalid account/date or sales date in future");
            this.Add("01352", "Product code(s) restricted");
            this.Add("01353", "Date of Birth Error for Check Processing");
            this.Add("01354", "Invalid State Code");
            this.Add("01355", "Incorrect PIN");
            this.Add("01356", "The authorizing network has a problem decrypting the cryptogram in the request");
            this.Add("01357", "Transaction not permitted to cardholder");
            this.Add("01358", "Store location zero not allowed");
            this.Add("01359", "Error");
            this.Add("01360", "Account on hold");
            // The table stores no flag that separates approvals from declines. A message that
            // starts with Approved, like this one or "01437", is an ordinary entry, and any
            // grouping of codes into outcomes has to come from the caller, not from the wording.
            this.Add("01361", "Approved EMV Key Load");
            this.Add("01362", "Invalid clerk");
            this.Add("01363", "Account is Purged");
            this.Add("01364", "Invalid_Amount");
            this.Add("01365", "Invalid transaction source");
            this.Add("01366", "Invalid time zone");
            this.Add("01367", "Service not allowed");
            this.Add("01368", "Card issuer timed out");
            this.Add("01370", "Bad authorization code");
            this.Add("01371", "Duplicate Reversal");
            // The longest entries run to several sentences, and the table puts no limit on message
            // length. A screen that shows the looked-up text has to wrap or truncate it itself.
            this.Add("01372", "DUKPT: An error while processing the PIN block that is not related to the point-ofsale equipment. Contact the Help Desk for assistance");
            this.Add("01373", "Network Response indicates that Merchant ID/SE is invalid”");
            this.Add("01377", "Bad_repay_date");
            this.Add("01378", "Invalid currency");
            this.Add("01379", "Incorrect transaction version or format number for POS transactions");
            this.Add("01380", "Do not try again");
            this.Add("01381", "No account link");
            this.Add("01382", "Duplicate Completion");
            this.Add("01383", "Allowable PIN tries exceeded");
            this.Add("01384", "Bulk activation error");
            this.Add("01385", "CVV2 Declined");
            this.Add("01386", "Restricted card");
            this.Add("01387", "Incorrect location");
            this.Add("01388", "Transaction history not available");
            this.Add("01389", "Invalid terminal");
            this.Add("01390", "Totals Unavailable");
            this.Add("01391", "The DUKPT Base Derivation key is missing or incorrect in the PIN pad, or PIN key synchronization erro");
            this.Add("01392", "No Savings Account");
            this.Add("01393", "Cash Back greater than total Transaction amount");
            this.Add("01394", "Refer – Call Authorization (Checks only)");
            this.Add("01395", "Password retry exceeded");
            this.Add("01396", "Currency conversion error");
            this.Add("01397", "Unknown account");
            this.Add("01398", "Max balance exceeded");
            this.Add("01399", "Honor With Authentication");
            this.Add("01401", "TransArmor Key Error");
            this.Add("01402", "Not lost or stolen");
            this.Add("01403", "Account already linked");
            this.Add("01404", "Already active");
            this.Add("01405", "Invalid transaction");
            this.Add("01406", "No transactions available/no more transactions available");
            this.Add("01407", "Debit/EBT network gateway cannot get through to the ISSUER");
            this.Add("01409", "Account locked");
            this.Add("01410", "Refer to issuer‘s special conditions");
            this.Add("01411", "Insufficent_Funds");
            this.Add("01412", "Exceeded account reloads");
            this.Add("01413", "Invalid merchant");
            this.Add("01414", "Invalid new password");
            this.Add("01415", "Request not permitted by this merchant location");
            this.Add("01416", "Request not permitted by this account");
            this.Add("01417", "Enter lesser amount");
            this.Add("01418", "Amount Too Large");
            this.Add("01419", "No phone service");
            this.Add("01420", "Unsuccessful");
            this.Add("01421", "Debit/EBT transaction count exceeds pre-determined limit in specified time/ Withdrawal limit exceeded");
            this.Add("01422", "Account not in inactive state");
            this.Add("01423", "Bad Post Date");
            this.Add("01424", "Stolen card");
            this.Add("01426", "Unable to Locate Record On File");
            this.Add("01427", "Bulk activation un-attempted error");
            this.Add("01428", "Account status is void lock");
            this.Add("01429", "Schema Validation Error");
            this.Add("01430", "No card record");
            this.Add("01432", "Pick Up Card");
            this.Add("01433", "The terminal transaction number did not match (on a void or reversal)");
            this.Add("01434", "Subsystem Unavailable");
            this.Add("01435", "New Account Information available");
            this.Add("01436", "Call for authorization");
            this.Add("01437", "Approve for partial amount");
            this.Add("01438", "Inactive account");
            this.Add("01439", "TransArmor Invalid Token or Account Number");
            this.Add("01440", "EMV Key Download Error");
            this.Add("01441", "Do not honor");
            this.Add("01442", "Referred – Skip Trace Info");
            this.Add("01443", "Balance not available (denial)");
            this.Add("01444", "Bad mag stripe");
            // The text here is identical to the one for "01361", but the two are separate keys.
            // Changing the wording for one leaves the other as it is, and a reverse search on this
            // text finds both codes.
            this.Add("01446", "Approved EMV Key Load");
            this.Add("01447", "Invalid password");
            this.Add("01448", "Exceeds withdrawal frequency limit");
            this.Add("01449", "No previous transaction");
            this.Add("01451", "Transaction not permitted to acquirer or terminal");
            this.Add("01452", "Hard Negative Info On File");
            this.Add("01453", "Account row locked");
            this.Add("01455", "Format error");
            this.Add("01456", "Exceeds withdrawal amount limit");
            this.Add("01457", "Resubmission of transaction violates debit/EBT network frequency");
            this.Add("01458", "New password required");
            this.Add("01462", "Transaction Previously Voided");
            this.Add("01463", "Invalid_RefNum");
            this.Add("01464", "Invalid Credit Card");
            this.Add("01465", "Invalid Trackdata");
            this.Add("01466", "Either Token or Magstripe or Card Num and Exp valid per transaction");
            this.Add("01467", "Refund/Void not allowed on EBT transaction");
            this.Add("01468", "Invalid EBT Card");
            this.Add("01469", "Transaction amount exceeded for test account");
            this.Add("01470", "Invalid_EXP");
            this.Add("01471", "Refund/Void not allowed on Debit transaction");
            this.Add("01472", "PIN/DUKPT Required");
            this.Add("01473", "Card or Magstripe Required");
            this.Add("01474", "Invalid Pin/Dukpt");
            this.Add("01477", "Expiration Date Required");
            this.Add("01478", "Invalid EBT Card Length");
            this.Add("01479", "Invalid Card");
            this.Add("01480", "Voice_Authentication_Required");
            this.Add("01481", "Timeout");
            this.Add("01482", "Billing Address Mismatch");
            this.Add("01483", "Invalid DUKPT format");
            this.Add("01485", "Account Setup Error");
            this.Add("01486", "Credit Denied");
            this.Add("01487", "Unsupported Card Type");
            this.Add("01488", "Processor temporarily unavailable");
            this.Add("01489", "Invalid CVV Length");
            this.Add("01490", "Card Number Error");
            this.Add("01491", "Invalid_CardNumber");
            this.Add("01492", "Invalid Tran Code");
            this.Add("01493", "Hold Card");
            this.Add("01494", "Use VOID to refund an unsettled transaction");
            this.Add("01495", "Invalid Variable");
            this.Add("01496", "Invalid Hash");
            this.Add("01500", "Invalid FSA Amounts");
            this.Add("01501", "Resume Map");
            this.Add("01502", "Name exceeds max length");
            this.Add("01503", "Monthly volume exceeded");
            this.Add("01504", "Transaction can not be completed, violation of law");
            this.Add("01505", "Invalid Transaction Type");
            this.Add("01506", "Unsupported AID");
            this.Add("01507", "Processing Error");
            this.Add("01508", "Invalid Store Key");
            this.Add("01509", "Invalid Integer");
            this.Add("01510", "Routing or MICR Required");
            this.Add("01511", "Account Closed – Contact Cardholder (AU)");
            this.Add("01512", "Contact Cardholder (AU)");
            this.Add("01513", "Specified source key not found.");
            this.Add("01514", "Invalid Bill Street");
            this.Add("01515", "Invalid Bill First Name");
            this.Add("01516", "Invalid Bill Last Name");
            this.Add("01517", "Invalid Ship Street");
            this.Add("01518", "Invalid Ship First Name");
            this.Add("01519", "Invalid Ship Last Name");
            this.Add("01520", "Declined (SF)");
            this.Add("01521", "MVV merchant parameter empty or invalid");
            this.Add("01522", "Unable to process transaction");
            this.Add("01523", "Transaction cannot be refunded at this time");
            this.Add("01524", "Transaction cannot be voided at this time");
            this.Add("01525", "Transaction Cannot Be Voided");
            // The message matches the one for "01513" apart from the full stop. The two keys are
            // separate entries, and removing either one makes lookups for that code fail.
            this.Add("01526", "Specified source key not found");
            this.Add("01530", "FSA Not Supported");
            this.Add("01531", "Pin Required for EBT");
            this.Add("01532", "Account Setup error. Please Contact Support.");
            this.Add("01533", "Card or Magstripe or MemberID Required");
            this.Add("01534", "Access Denied");
            this.Add("01535", "Invalid Input");
            this.Add("01536", "Invalid Tax");
            this.Add("01537", "Sequence ID Required");
            this.Add("01538", "CVV2 Refused");
            this.Add("01539", "Transaction exceeds maximum amount.");
            this.Add("01540", "Name Required");
            this.Add("01541", "Street exceeds max length");
            this.Add("01542", "Invalid Service Code");
            this.Add("01543", "Invalid Account/Card Number.");
            this.Add("01544", "CVC2/CID Rejected by Issuer.");
            this.Add("01545", "Reversal error");
            this.Add("01546", "Invalid Name");
            this.Add("01548", "EXAMOUNT MUST BE >= 0.00 AND <= AMOUNT");
            this.Add("01550", "EMV Pin Error");
            this.Add("01551", "Ineligible Refnum");
            this.Add("01552", "Invalid PNRef");
            this.Add("01553", "Command Type Does Not Support Pin");
            this.Add("01554", "Void Not Supported For Pin Transactions");
            this.Add("01555", "Card not accepted by merchant, please try a different card");
            this.Add("01556", "Invalid Invoice");
            this.Add("01557", "Refund not permitted, original sale not found");
            this.Add("01558", "Balance Temporarily Unavailable");
            this.Add("01559", "System temporarily unavailable");
            this.Add("01560", "Issue Amount Exceeds Redeem Amount");
            this.Add("01561", "This card can not be used with MOTO transactions");
            this.Add("01562", "Current permissions do not allow this operation. Please contact customer support.");
            this.Add("01563", "Transaction amount below minimum");
            this.Add("01564", "Invalid check images");
            this.Add("01565", "Invalid Username");
            this.Add("01566", "Invalid Currency Code");
            this.Add("01567", "Invalid Account Type");
            // This run of messages, through "01584", names request fields in their camelCase form.
            // Lookups return that text unchanged, so users see these field identifiers unless the
            // caller maps them to friendlier labels.
            this.Add("01568", "Invalid mInitial");
            this.Add("01569", "Invalid aptNum");
            this.Add("01570", "Invalid city");
            this.Add("01571", "Invalid state");
            this.Add("01572", "Invalid billZip");
            this.Add("01573", "Invalid mailApt");
            this.Add("01574", "Invalid mailCity");
            this.Add("01575", "Invalid mailState");
            this.Add("01576", "Invalid mailZip");
            this.Add("01577", "Invalid dayPhone");
            this.Add("01578", "Invalid evenPhone");
            this.Add("01579", "Invalid ssn");
            this.Add("01580", "Invalid dob");
            this.Add("01581", "Invalid recEmail");
            this.Add("01582", "Invalid knownAccount");
            this.Add("01583", "Invalid rtNum");
            this.Add("01584", "Invalid splitNum");
            // Most messages in this run, up to "01635", concern account creation, identity details
            // and business addresses rather than card authorisation. They share the same table and
            // the same exact-key lookup as the card codes above.
            this.Add("01585", "A ProPay account With this e-mail address already exists Or User has no AccountNumber");
            this.Add("01586", "A ProPay account With this social security number already exists");
            this.Add("01587", "The email address provided does Not correspond To a ProPay account.");
            this.Add("01588", "Recipients e-mail address shouldnt have a ProPay account And does");
            this.Add("01589", "Invalid Credential Or IP address Not allowed");
            this.Add("01590", "Over credit card use limit");
            this.Add("01591", "Miscellaneous Error");
            // Some texts, such as this one and the one for "01595", include explanatory notes in
            // parentheses addressed to a developer. The lookup returns them whole, so a caller
            // that shows the text directly to users shows those notes as well.
            this.Add("01592", "Denied a ProPay account (Developer should display a descriptive message that guides a New user To fill out ProPay exceptions form And submit it.)");
            this.Add("01593", "Unauthorized service requested");
            this.Add("01594", "Account Not affiliated");
            this.Add("01595", "Duplicate invoice number (The same card was charged For the same amount With the same invoice number (including blank invoices) In a 1 minute period. Details about the original transaction are included whenever a 69 response Is returned. These details include a repeat Of the auth code, the original AVS response, And the original CVV response.)");
            this.Add("01596", "Duplicate external ID");
            this.Add("01597", "Account previously Set up, but problem affiliating it With partner");
            this.Add("01598", "The ProPay Account has already been upgraded To a Premium Account");
            this.Add("01599", "Invalid Destination Account");
            this.Add("01600", "Account Or Trans Error");
            this.Add("01601", "Money already pulled");
            this.Add("01602", "Not Premium (used only For push/pull transactions)");
            this.Add("01603", "Empty results");
            this.Add("01604", "Generic account status Error");
            this.Add("01605", "InvalidUserID");
            this.Add("01606", "BatchTransCountError");
            this.Add("01607", "InvalidBeginDate");
            this.Add("01608", "InvalidEndDate");
            this.Add("01609", "InvalidExternalID");
            this.Add("01610", "DuplicateUserID");
            this.Add("01611", "Duplicate Batch ID");
            this.Add("01612", "Duplicate Batch Transaction");
            this.Add("01613", "Batch Transaction amount Error");
            this.Add("01614", "Unavailable Tier");
            this.Add("01615", "Invalid Country Code");
            this.Add("01616", "Account created In documentary status, but still must be validated.");
            this.Add("01617", "Account created In documentary status, but still must be validated And paid For.");
            this.Add("01618", "Account created successfully, but still must be paid For.");
            this.Add("01619", "Invalid Payer Name");
            this.Add("01620", "Transaction does Not meet Date criteria");
            this.Add("01621", "Direct deposit account Not specified");
            this.Add("01622", "Invalid SEC code");
            this.Add("01623", "Invalid x509 certificate");
            this.Add("01624", "Invalid value for require CC refund");
            this.Add("01625", "Required field Is missing (This Is returned only For edit ProPay account. See response tag For field name.)");
            this.Add("01626", "Invalid EIN");
            this.Add("01627", "Invalid business legal name (DBA)");
            this.Add("01628", "One of the business legal address fields Is invalid");
            this.Add("01629", "Business (legal) city Is invalid");
            this.Add("01630", "Business (legal) state Is invalid");
            this.Add("01631", "Business (legal) zip Is invalid");
            this.Add("01632", "Business (legal) country Is invalid");
            this.Add("01633", "Mailing address invalid");
            this.Add("01634", "Business (legal) address Is invalid");
            this.Add("01635", "Incomplete business address");
            this.Add("01636", "Amount Encumbered by enhanced Spendback");
            this.Add("01637", "Invalid key serial number");
            this.Add("01638", "You may Not transfer money between these two accounts. Sponsor bank transfer disallowed.");
            this.Add("01639", "Currency code Not allowed for this transaction");
            this.Add("01640", "Currency code Not permitted for this account");
            this.Add("01641", "Requires Additional Validation");
            this.Add("01642", "Multicurrency processing Is Not allowed for the account");
            this.Add("01643", "Multicurrency processing Is Not supported For this bank processor");
            this.Add("01644", "Capture amount exceeds allowed amount");
            this.Add("01645", "Account setup does Not allow capture For amount greater than authorization");
            this.Add("01646", "Threat Metrix risk denied (no responseCode Is returned)");
            this.Add("01647", "Threat Metrix Invalid SessionId");
            this.Add("01648", "Threat Metrix Invalid Account configuration");
            this.Add("01649", "External Payment Provider Not provided");
            this.Add("01650", "External Payment Identifier Not provided");
            this.Add("01651", "External Payment Provider Not valid");
            this.Add("01652", "Inactive Or blocked MCC Code");
            this.Add("01653", "Invalid MCC Code (non-numeric Or Not In our database)");
            this.Add("01654", "Gross settle: invalid credit card information");
            this.Add("01655", "Gross settle: invalid billing information");
            this.Add("01656", "Gross settle: no billing information was included with the payment info");
            this.Add("01657", "Debit Requires Swipe. Please Swipe or Use Credit.");
            this.Add("01658", "Swipe again");
            this.Add("01659", "Key Is Inactive");
            this.Add("01660", "Invalid Void After Refund");
            this.Add("01661", "Refund on a refund not allowed");
            this.Add("01662", "Invalid Cavv/Eci Value");
            this.Add("01663", "Invalid Contactless");
            this.Add("01664", "CVV Response Code is required");
            this.Add("01665", "Invalid processor");
            this.Add("01666", "Processor is temporarily unavailable");
            this.Add("01667", "NOT AUTHORISED");
            this.Add("01668", "BIN is required");
            this.Add("01669", "Invalid license");
            this.Add("01670", "Token Expired");
            this.Add("01671", "Token reference not found");
            this.Add("01672", "Invalid EMV Read. Please try again.");
            this.Add("01673", "Inactive Gift Card");
            this.Add("01674", "Card already active");
            this.Add("01675", "Card already inactive");
            this.Add("01678", "Refund not permitted, amount exceeds original sale");
            this.Add("01679", "Declined – Contact Support");
            this.Add("01680", "Unsupported Transaction");
            this.Add("01681", "AVS Street Required");
            this.Add("01683", "Line Items Required");
            this.Add("01684", "Re enter");
            this.Add("01685", "Missing or Invalid PARes");
            this.Add("01686", "Recapture not supported");
            this.Add("01687", "You have tried too many card numbers, please contact merchant.");
            this.Add("01689", "Capture not allowed on voided auth");
            this.Add("01690", "Negative Tax amount not allowed");
            this.Add("01691", "Data Unavailable");
            this.Add("01692", "Account Unavailable");
            this.Add("01693", "This terminal has been disabled. Please contact customer service to configure the terminal.");
            this.Add("01694", "Transaction not supported");
            this.Add("01695", "Cashback not supported");
            this.Add("01696", "An unexpected error has occurred. Technical Support has been alerted to this problem.");
            this.Add("01697", "Unable to map data");
            this.Add("01698", "Invalid billing address");
            this.Add("01699", "Incorrect CVV");
            this.Add("01700", "AID Mismatch");
            this.Add("01701", "Batch previously locked for settlement");
            this.Add("01702", "Insert Card Again");
            this.Add("01703", "Card Type Not Allowed");
            this.Add("01704", "Refund not allowed, issue void");
            this.Add("01705", "Invalid RoomNum");
            this.Add("01706", "Amount Not Supported");
            this.Add("01707", "Unsupported Industry");
            this.Add("01708", "Transaction authentication required.");
            this.Add("01709", "Swipe Card");
            this.Add("01710", "Encryption Required (Port)");
            this.Add("01711", "Specified Encryption Key Not Found");
            this.Add("01712", "Debit Void Not Supported");
            this.Add("01713", "Command Type Not Supported For Debit/EBT");
            this.Add("01714", "Invalid chip read, try again.");
            this.Add("01715", "Invalid Start Date (Batch Report)");
            this.Add("01716", "Invalid Start Date/Time");
            this.Add("01717", "Swipe Not Allowed");
            this.Add("01718", "Invalid EntryMode");
            this.Add("01719", "Invalid Encryption Key");
            this.Add("01720", "Signature Invalid (SUT)");
            this.Add("01721", "Transaction can no longer be voided");
            this.Add("01722", "Invalid Encrypted Swipe");
            this.Add("01723", "One or more errors occurred");
            this.Add("01724", "The referenced transaction does not meet the criteria for issuing a credit");
            this.Add("01725", "Bill field required");
            this.Add("01726", "Invalid GiftCard Length");
            this.Add("01727", "Specified Token Not Found (SUT)");
            this.Add("01728", "Invalid Batch Sequence");
            this.Add("01729", "Missing Required Credit Card Data");
            this.Add("01730", "Unable to Communicate with MAPS Server");
            this.Add("01731", "Bad Data");
            this.Add("01732", "Verify Balances");
            this.Add("01733", "OOS Required");
            this.Add("01734", "Currency Not Supported");
            // Some entries repeat the wording of runtime exception messages, such as this one and
            // the text for "01175". They are plain stored strings returned for a gateway code, and
            // reading one does not mean an exception happened in this application.
            this.Add("01735", "Object reference not set to an instance of an object");
            this.Add("01736", "Source has been blocked from processing transactions.");
            this.Add("01737", "Invalid Field");
            this.Add("01738", "An error occurred during processing. Call Merchant Service Provider.");
            this.Add("01739", "Partial Auth not supported for eWIC");
            this.Add("01740", "This transaction cannot be accepted.");
            this.Add("01741", "Invalid eWIC card");
            this.Add("01742", "Could not Retrieve Transaction ID");
            this.Add("01743", "Missing part of path");
            this.Add("01744", "Error Processing Lookup Request Message");
            this.Add("01745", "Invoice exceeds max length. Field has been truncated.");
            this.Add("01746", "Invalid Device IP");
            this.Add("01747", "Database Unavailable");
            this.Add("01748", "Adjustment not allowed");
            this.Add("01749", "Must specify a valid payment method");
            this.Add("01750", "An error has occured. Please contact support.");
            this.Add("01751", "Try Again");
            this.Add("01752", "Batch Not Found");
            this.Add("01753", "Authentication Data Unavailable");
            this.Add("01754", "Exceeds Daily Limit");
            this.Add("01755", "Exceeds 7 Day Limit");
            this.Add("01756", "Exceeds 30 Day Limit");
            this.Add("01757", "FAILED PLZ CALL S80");
            // This is the last key added. A new gateway code goes in as another Add call with a
            // unique five-character key, and it is then present for every lookup after the first
            // read of Instance. Entries a caller adds at run time through the inherited dictionary
            // methods exist only in the shared instance, so they last only as long as the process.
            this.Add("01758", "Transaction already settled, issue refund (P)");
        }
    }
}
