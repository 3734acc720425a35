/*
 * Holds the wording of a terms-and-conditions agreement as public string constants: two unnumbered
 * opening paragraphs followed by one constant per titled section. Sections with lettered
 * sub-clauses keep all clauses in one string, separated by newline escapes, so one text element
 * can show a whole section with its line breaks. Nothing here formats, numbers or titles the text;
 * section numbers and headings come from whoever displays it. Each value is a C# compile-time
 * constant, which is copied into every assembly that reads it, so a changed wording reaches other
 * assemblies only after they are rebuilt. TermsViewViewModel builds its paragraphs from its own
 * string literals, so editing a constant here does not change what its Items list holds.
 */
namespace BelviLix
{
    /// <summary>
    /// Every member is a public const string, so the class keeps no state and needs no instance;
    /// each text is read as TermsTexts.MemberName. The Header_ members hold the untitled opening
    /// and the Item_ members hold the titled sections. They are declared in the same order in which
    /// TermsViewViewModel adds its 29 paragraphs, but nothing in the code ties the two orders
    /// together, so reordering one leaves the other as it is.
    /// </summary>
    public class TermsTexts
    {
        /// <summary>
        /// Opening paragraph, shown without a title or number. It names the parties and defines
        /// "you" and "Belvilix", which every later constant relies on.
        /// </summary>
        public const string Header_1 = "These Terms and Conditions (this \"Agreement\") is a legally binding agreement between you, as the user of the Services and as the business or legal entity on behalf of whom you are accepting this Agreement (\"you\" or \"your\") and Belvilix Development, Inc. (\"Belvilix\") and governs your use of the Services.";
        /// <summary>
        /// Second untitled opening paragraph. Its three acceptance points (i) to (iii) stay inline
        /// in one sentence instead of being split by newline escapes, so the whole constant renders
        /// as a single block. TermsViewViewModel passes the same wording as the title of its second
        /// paragraph, which gets Ordinal 2.
        /// </summary>
        public const string Header_2 = "By using or accessing the Services through any means permissible, you acknowledge and agree that: (i) you have reviewed and understand this Agreement; (ii) you agree to be legally bound by the terms and conditions of this Agreement; and (iii) your use of the Services will be governed by this Agreement. If you do not agree or are not willing to be bound by the terms and conditions of this Agreement, you should not use the Services.";

        /// <summary>
        /// Five lettered definitions, (a) to (e), joined with single "\n" escapes. The last
        /// definition has no newline after it, so appending more text continues on the same line.
        /// The capitalised terms defined here (Card, Card Networks, Data, Rules, Services) are used
        /// with these meanings by the later constants. TermsViewViewModel shows the same five
        /// definitions as bullet spans without letters, so the lettering exists only in this
        /// constant.
        /// </summary>
        public const string Item_Definitions = "(a) \"Card\" means any payment card, including a Card Network payment card, gift card, prepaid card, stored-value card, or any other generally accepted method of electronic payment.\n" +
                                               "(b) \"Card Networks\" means Visa U.S.A., Inc., Visa International, Inc., MasterCard International, Inc., Discover Financial Services, LLC, American Express Travel Related Services Company, Inc., each of their affiliates, and any other credit or debit card issuing company.\n" +
                                               "(c) \"Data\" means any personal, financial, Card, or transaction information.\n" +
                                               "(d) \"Rules\" means the rules and regulations promulgated by Card Networks.\n" +
                                               "(e) \"Services\" means the merchant user account, merchant portal and the gateway services provided by Belvilix";

        /// <summary>
        /// A single paragraph with no newline escapes. The minimum age of 18 and the authority
        /// requirement for business users are plain text; no code checks or uses them.
        /// </summary>
        public const string Item_CapacityAndRelatedMatter = "By accepting the terms and conditions of this Agreement, you represent and warrant that you are of at least 18 years of age or older. If you are using the Services on behalf of a business entity, you further represent and warrant that you have the legal authority to accept the terms and conditions of this Agreement on behalf of such entity. Belvilix reserves the right, in its sole discretion, to refuse to provide you with any of the Services.";

        /// <summary>
        /// Four lettered clauses, (a) to (d), each starting on a new line through a single "\n".
        /// The matching literal in TermsViewViewModel puts several spaces after each clause letter
        /// and a space before some newlines, so the two strings differ in whitespace even where
        /// their wording agrees.
        /// </summary>
        public const string Item_DataCollectionPrivacyAndSecurity = "(a) Belvilix reserves the right to verify all users of the Services. Belvilix will have the right to collect and process Data collected from you and your customers (including Data associated with the Services), subject to applicable law, to use internally for record keeping, internal reporting, analytics, fraud detection and support purposes and to compile and disclose Data in the aggregate where your individual or user Data is not identifiable, including calculating merchant averages by region or industry. By using the Services, you acknowledge that Belvilix, its processors, banks, partners, suppliers and/or their agents and subcontractors may transfer Data amongst themselves as necessary for the purpose of the provision and management of the Services. Belvilix may further access or disclose Data in order to, among other things: (i) protect or defend the legal rights or property of Belvilix, its affiliated companies or their employees, agents and contractors (including enforcement of our agreements); (ii) protect the safety and security of users of the Services or members of the public including acting in urgent circumstances; (iii) detect, prevent or otherwise address fraud, security or technical issues or for risk management purposes; (iv) comply with any applicable law, regulation, legal process or governmental request, or (v) enforce this Agreement, including investigation of potential violations hereof.\n" +
                                                          "(b) You will comply with all applicable laws, policies and regulations governing the security, privacy, collection, retention and use by you of cardholder Data, including, without limitation, financial information, card account numbers, and all other personally identifiable customer information.\n" +
                                                          "(c) You are fully responsible for the security of cardholder Data while in your possession. You will comply with all then-current legal obligations and security measures, as applicable, including without limitation those issued by Card Networks and the Federal Trade Commission, associated with the collection, security, dissemination and destruction of customer and transaction Data, and expressly including the Payment Card Industry Data Security Standard (PCI DSS). You warrant that you have taken such precautions as are necessary to ensure that your server and electronic systems are secure from breach or intrusion by unauthorized third parties. In the event that your system is breached and an unauthorized third party has access to or has accessed cardholder Data or Card transaction Data, you will notify Belvilix promptly of such breach and shall take such precautions as may be necessary to prevent such breaches from occurring in the future.\n" +
                                                          "(d) You agree to comply with all Belvilix security protocols and security advisories in effect during the term of this Agreement. You are solely responsible for verifying the accuracy and completeness of all Data submitted and processed by your processor using the Services and verifying that all corresponding funds are accurately processed. You acknowledge that Belvilix will not be liable for any improperly processed or unauthorized Data or illegal or fraudulent access to the Services, cardholder or Card transaction Data.";

        /// <summary>
        /// One paragraph with no escapes, so it renders as one block. It refers to the "Data" term
        /// defined in Item_Definitions, which keeps that meaning only if both texts are shown
        /// together.
        /// </summary>
        public const string Item_AccountsAndPasswords = "You will need to create a username and password to access the Services. You will restrict access to such username, password, and the Services to your employees and agents as may be reasonably necessary consistent with the purposes of this Agreement and will ensure that each such employee and agent accessing and using the Services is aware of and otherwise complies with all applicable provisions of this Agreement regarding such use and access. You are solely responsible for maintaining adequate security and control of any and all usernames, passwords, or any other codes for purposes of giving you access to the Services. Belvilix will be entitled to rely on information it receives from you and may assume that all such information was transmitted by or on your behalf. You agree to notify Belvilix immediately of any unauthorized use of the Services, username or password, or any other breach of security. You may be held liable for losses incurred by Belvilix due to someone else using your username, password and personal and other Data as a result of your failing to keep such information secure and confidential.";

        /// <summary>
        /// The only constant that separates its clauses with "\n\n", which leaves an empty line
        /// between clause (a) and clause (b). The other multi-clause constants use a single
        /// newline, so this section is spaced differently when shown. TermsViewViewModel uses the
        /// same double newline in its copy.
        /// </summary>
        public const string Item_ComplianceWithLaw = "(a) You are responsible for your conduct related to the Services. Belvilix shall have the right, without notice, to terminate this Agreement and cease providing the Services upon any breach of this Agreement by you.\n\n" +
                                                     "(b) You will comply, at your own expense, with all laws, policies, guidelines, regulations, ordinances, and rules applicable to you, this Agreement, cardholder Data or Card transaction Data and/or orders of any governmental authority or regulatory body having jurisdiction over the subject matter hereof, including, without limitation, the Rules, the Federal Trade Commission and Belvilix policies and procedures. You specifically agree that you will not use the Services to (i) violate any laws or regulations; (ii) infringe the intellectual property or other rights of third parties; (iii) transmit material that contains viruses or other harmful computer code or files, and/or (iv) transmit any unauthorized or otherwise illegal Card transactions via the Services. In addition, you shall not use the Services in any manner, or in furtherance of any activity that may cause Belvilix to be subject to investigation, prosecution or legal action.";

        /// <summary>
        /// A single sentence with no escapes; it is the shortest of the section constants apart
        /// from a few one-line clauses further down.
        /// </summary>
        public const string Item_ChangesToService = "Belvilix reserves the right in its discretion and without notice, from time to time, to change, limit, terminate, modify, suspend or discontinue providing the Services, in whole or part.";

        /// <summary>
        /// Five lettered clauses, (a) to (e). Clauses (a) to (d) end with two spaces before "\n",
        /// so those spaces are part of the displayed line. Compared with TermsViewViewModel's copy,
        /// the spacing after the clause letters and before some opening parentheses differs, clause
        /// (d) there ends with a bare "\n", and in clause (c) this constant uses a straight
        /// apostrophe where the copy has a typographic one.
        /// </summary>
        public const string Item_RestrictionsOnUse = "(a) As a condition of use, you agree not to use the Services for any purpose that is prohibited by this Agreement. You are responsible for all of your and your customers' activity in connection with the Services.  \n" +
                                                     "(b) You shall not (and shall not permit any third party to) either (i) take any action, or (ii) upload, download, post, submit or otherwise distribute or facilitate distribution of any information on or through the Services that: (a) infringes any patent, trademark, trade secret, copyright, right of privacy or other right of any other person or entity or violates any law or contractual duty; (b) you know is false, misleading, untruthful or inaccurate; (c) is unlawful, threatening, abusive, harassing, defamatory, libelous, deceptive, fraudulent, invasive of another's privacy, tortious, or is otherwise inappropriate as determined by Belvilix in its sole discretion; (d) constitutes unauthorized or unsolicited advertising, junk or bulk e-mail (\"spamming\"); (e) contains software viruses or any other computer codes, files, or programs that are designed or intended to disrupt, damage, limit or interfere with the proper function of any software, hardware, or telecommunications equipment or to damage or obtain unauthorized access to any system, Data, password or other information of Belvilix or of any third party; (f) impersonates any person or entity, including any Belvilixemployees or representatives; or (g) includes anyone's identification documents or sensitive financial information.  \n" +
                                                     "(c) You shall not(directly or indirectly): (i) interfere or attempt to interfere with the proper working of the Services; (ii) bypass, circumvent or attempt to bypass or circumvent any measures Belvilix may use to prevent or restrict access to the Services(or other accounts, computer systems or networks connected to the Services); (iii) decipher, decompile, disassemble, reverse engineer or otherwise attempt to derive any source code or underlying ideas or algorithms of any part of the Services(including without limitation any application); (iv) modify, translate, or otherwise create derivative works of any part of the Services; (v) copy, rent, lease, distribute, or otherwise transfer any of the rights that you receive hereunder. (vi) transfer any rights granted to you under this Agreement; or (vii) otherwise take any action in violation of Belvilix's guidelines and policies.  \n" +
                                                     "(d) You may only use the Services for your own use.You may not pass through, license, resell, rent, lease, or otherwise distribute the Services (either for a fee or without charge), or allow third parties to use the Services without Belvilix's express written permission. You may not use the Services to act as a payment intermediary, aggregator or service bureau. Except as permitted herein, you may not use the Services to handle, process, or transmit funds for any third party or process cash advances at any time.  \n" +
                                                     "(e) You may not remove any copyright, trademark or other intellectual property or proprietary notice or legend contained on the Services and you must retain all copyright, trademark, service mark and other proprietary notices contained within the Services on any authorized copy you make of the Services.";

        /// <summary>
        /// One paragraph with no escapes. It uses the term "Services" from Item_Definitions and
        /// makes no reference to other constants by name.
        /// </summary>
        public const string Item_IntellectualProperty = "The parties agree that Belvilix owns and retains all right, title and interest in and to the Services, copyrights and any related technology utilized under or in connection with this Agreement, including but not limited to all intellectual property rights associated therewith. Unless otherwise noted, the design and content features of the Services, including without limitation, information and other materials, graphics, illustrations, layout and design, icons, images, artwork, photography, text, data, and the like, as well as the selection, assembly and arrangement thereof, are owned by Belvilix. No title to or ownership of any of the foregoing is granted or otherwise transferred to you or any other entity or person under this Agreement. You are not authorized to use any Belvilix name or mark as a hypertext link to any website or in any advertising, publicity or in any other manner without the prior written consent of Belvilix.";

        /// <summary>
        /// Three sentences in one string with no escapes or lettered clauses, so it renders as a
        /// single short block.
        /// </summary>
        public const string Item_BelvilixObligations = "Belvilix is committed to securing cardholder data.Belvilix has many levels of security to ensure that your cardholder data remains secure.Belvilix is responsible for the security of cardholder data it possesses or otherwise stores, processes, and transmits on behalf of the customer.";

        /// <summary>
        /// One paragraph whose lists, (i) to (iii) and a nested (a) to (c), stay inline. Unlike the
        /// lettered section constants, nothing here starts a new line, so the nested list does not
        /// render as separate lines.
        /// </summary>
        public const string Item_YourRepresentationsAndWarranties = "You represent and warrant that at all times during the term of this Agreement: (i) all representations and statements made by you in this Agreement, or in any other document relating hereto by you or on your behalf, are true, accurate and complete in all material respects; (ii) you are engaged in a lawful business and have all necessary rights and authorizations to sell and distribute your products and/or services; (iii) you will comply, at your own expense, with all laws, policies, guidelines, regulations, ordinances or rules applicable to you, this Agreement, cardholder Data or transaction Data, including, without limitation: (a) the Rules; (b) the Payment Card Industry Data Security Standard (PCI DSS); and (c) any regulatory body or agency having jurisdiction over the subject matter hereof.";

        /// <summary>
        /// One paragraph that moves from sentence case to all capitals partway through. The
        /// capitals are stored in the string itself and are not applied by any formatting.
        /// TermsViewViewModel's copy has two spaces before the first capitalised sentence where
        /// this constant has one.
        /// </summary>
        public const string Item_ThirdPartyEquipmentAndServices = "Except as may otherwise be specifically agreed to in writing between you and Belvilix , you shall be solely responsible for the selection, implementation, and performance of any and all third party equipment, software and services used by you in connection with the Services. When you access third party resources, you do so at your own risk. You acknowledge and agree that Belvilix shall not be responsible or liable, directly or indirectly, for any damage or loss caused or alleged to be caused by or in connection with the use of or reliance on any such content, goods or services available on or through any such third party resource. BELVILIX MAKES NO REPRESENTATION, WARRANTY OR GUARANTEE WHATSOEVER, EXPRESS OR IMPLIED, WITH RESPECT TO SUCH THIRD PARTY EQUIPMENT, SOFTWARE, PRODUCTS OR SERVICES. YOUR USE OF THIRD PARTY EQUIPMENT, SOFTWARE, PRODUCTS AND SERVICES IS AT YOUR OWN RISK. BELVILIX ASSUMES NO RESPONSIBILITY AND EXPRESSLY DISCLAIMS ANY LIABILITY FOR CLAIMS OF LOSS AND/OR FRAUD INCURRED RESULTING FROM THE USE OF OR CONCLUSIONS DRAWN FROM ANY THIRD PARTY EQUIPMENT, SOFTWARE, PRODUCT OR SERVICE, REGARDLESS OF WHETHER OR NOT BELVILIX IS A RESELLER OF OR REFERRAL AGENT FOR SUCH EQUIPMENT, SOFTWARE, PRODUCT OR SERVICE. YOU SHOULD DIRECTLY CONTACT THE THIRD PARTY CONCERNING ALL ISSUES THAT ARISE OUT OF THE USE OF SUCH THIRD PARTY EQUIPMENT, SOFTWARE, PRODUCTS AND SERVICES.";

        /// <summary>
        /// Eight lettered clauses, (a) to (h), split by "\n". Clauses (a) to (d) end with a space
        /// before the newline and (e) to (g) do not; clause (h) has no newline after it. The notice
        /// periods written as words with digits in parentheses, such as thirty (30) and fifteen
        /// (15) days, are text only and drive no timer or calculation.
        /// </summary>
        public const string Item_TermAndTermination = "(a) This Agreement, including any revisions, will remain in effect as long as you continue to use the Services. \n" +
                                                      "(b) You may terminate this Agreement at any time and for any reason upon thirty (30) days prior written notice to Belvilix. \n" +
                                                      "(c) In the event that Belvilix is prevented from providing any portion or all of the Services pursuant to this Agreement, by any law, regulation, requirement or ruling, or if a notice from a government agency or department indicates Belvilix is not permitted to provide any portion or all of the Services, Belvilix may immediately cease providing the Services without any liability whatsoever to you. Nothing herein shall be construed to require Belvilix, and Belvilix is not required, to seek a waiver of any law, rule, regulation, or restriction, or seek judicial review or appeal of any court order. \n" +
                                                      "(d) If Customer commits or permits an Event of Default, then Belvilix may, in addition to all other rights and remedies provided by this Agreement or by law or equity, terminate this Agreement immediately and without notice. \"Event of Default\" shall include, but shall not be limited to, (i) failure to perform a material term or condition of this Agreement unless such failure is corrected within fifteen (15) days of notice from Belvilix advising you of the failure, (ii) your failure to pay any sums due and payable as and when required and such failure continuing for a period of ten (10) days after notice from Belvilix advising you of the failure to pay, (iii) your insolvency or failure to pay debts as they come due and (iv) you becoming subject to any proceeding under the Bankruptcy Act or similar laws. \n" +
                                                      "(e) Belvilix further reserves the right to terminate this Agreement and/or your access to the Services at any time and for any reason, with or without notice.\n" +
                                                      "(f) Notwithstanding any termination of this Agreement, you shall be liable and shall immediately pay to Belvilix all charges due, or which would have become due under this Agreement.\n" +
                                                      "(g) Upon termination of this Agreement, or if you violate any term or condition of this Agreement, you must immediately stop using the Services.\n" +
                                                      "(h) All provisions of this Agreement which by their nature should survive termination shall survive termination, including, without limitation, ownership provisions, warranty disclaimers, indemnity and limitations of liability.";

        /// <summary>
        /// A single paragraph listing the excused causes inline; it contains no escapes.
        /// </summary>
        public const string Item_ForceMajeure = "Belvilix shall not be liable for any failure, termination or interruption of the Services or any delay or failure in performance hereunder due to fires, strikes, civil disturbances, threatened strikes, stoppage of work, embargoes, requirements imposed by governmental or judicial regulations, rules or orders, civil or military authorities, acts of God (including, by way of example, weather conditions), pandemics, omissions of common carriers, acts of terrorism or other causes which are beyond the reasonable control of Belvilix.";

        /// <summary>
        /// One paragraph whose grounds (a) to (g) are listed inline instead of on separate lines.
        /// It also defines the term "Indemnified Parties" in escaped quotation marks, which is used
        /// only inside this constant.
        /// </summary>
        public const string Item_Indemnification = "You shall defend, indemnify, and hold harmless Belvilix and its affiliates, parent companies, and/or subsidiaries, and any of their officers, directors, agents and employees (collectively, the \"Indemnified Parties\"), from and against any and all claims, actions, proceedings, and suits and all related liabilities, damages, settlements, penalties, fines, costs or expenses (including reasonable attorneys' fees and other litigation expenses) incurred by an Indemnified Party arising out of or relating to (a) any breach or alleged breach by you of any of your representations, warranties, or obligations set forth in this Agreement; (b) any damage or loss caused by negligence, fraud, dishonesty or willful misconduct by you or any of your employees, agents or customers; (c) the reliability, accuracy, or legitimacy of payment Data or purchase orders submitted by you to Belvilix; (d) payment card transactions submitted by you to Belvilix and rejected by Belvilix or an issuing bank; (e) any alleged infringement of a patent, copyright, trademark or other intellectual property right resulting from your actions; (f) claims by cardholders, including, without limitation, claims relating to the disclosure of cardholder or consumer Data; or (g) any alleged or actual violation by you of any applicable laws, regulations, the Rules or any regulatory body or agency having jurisdiction over the subject matter hereof. In the event you cause fines and/or penalties to be charged to Belvilix by the Card Networks or any other entity, you agree to immediately reimburse Belvilix for said fines or penalties.";

        /// <summary>
        /// All-capital text stored as typed. The escaped quotation marks around the two basis
        /// phrases have spaces placed differently from TermsViewViewModel's copy: here two spaces
        /// come before each opening quote and a space sits before each closing quote, while the
        /// copy puts a space just inside each opening quote as well. The two strings therefore
        /// differ in that sentence.
        /// </summary>
        public const string Item_Disclaimers = "THE SERVICES ARE PROVIDED ON AN  \"AS IS, \"  \"AS AVAILABLE \" BASIS WITHOUT ANY REPRESENTATIONS OR WARRANTIES. BELVILIX DOES NOT REPRESENT OR WARRANT THAT THE SERVICES WILL BE AVAILABLE, ACCESSIBLE, UNINTERRUPTED, TIMELY, SECURE, ACCURATE, COMPLETE, OR ENTIRELY ERROR-FREE. YOU MAY NOT RELY UPON ANY REPRESENTATION OR WARRANTY REGARDING THE SERVICES BY ANY THIRD PARTY IN CONTRAVENTION OF THE FOREGOING STATEMENTS. EXCEPT AS EXPRESSLY SET FORTH HEREIN, BELVILIX SPECIFICALLY DISCLAIMS ALL REPRESENTATIONS, WARRANTIES AND CONDITIONS WHETHER EXPRESS OR IMPLIED, ARISING BY STATUTE, OPERATION OF LAW, USAGE OF TRADE, COURSE OF DEALING, OR OTHERWISE, INCLUDING BUT NOT LIMITED TO, WARRANTIES OR CONDITIONS OF MERCHANTABILITY, FITNESS FOR A PARTICULAR PURPOSE, NON- INFRINGEMENT, OR TITLE WITH RESPECT TO THE SERVICES, OR OTHER SERVICES OR GOODS PROVIDED UNDER THIS AGREEMENT. YOU UNDERSTAND AND AGREE THAT BELVILIX SHALL BEAR NO RISK WITH RESPECT TO YOUR SALE OF PRODUCTS OR SERVICES, INCLUDING, WITHOUT LIMITATION, ANY RISK ASSOCIATED WITH CARD FRAUD OR CHARGEBACKS. EXCEPT AS OTHERWISE PROVIDED IN THIS AGREEMENT, YOU EXPRESSLY AGREE THAT BELVILIX SHALL NOT BE LIABLE FOR ANY LOSS (HOWEVER OCCURRING, INCLUDING NEGLIGENCE), ARISING FROM OR RELATED TO: (A) YOUR FAILURE TO PROPERLY ACTIVATE, INTEGRATE OR SECURE YOUR ACCOUNT; (B) FRAUDULENT TRANSACTIONS PROCESSED THROUGH YOUR ACCOUNT(S); (C) DISRUPTION OF SERVICES, SYSTEMS, SERVER OR WEBSITE BY ANY MEANS, INCLUDING WITHOUT LIMITATION, DDOS ATTACKS, SOFTWARE VIRUSES, TROJAN HORSES, WORMS, TIME BOMBS, OR ANY OTHER TECHNOLOGY; (D) ACTIONS OR INACTIONS BY ANY THIRD PARTY, INCLUDING WITHOUT LIMITATION, A THIRD PARTY PAYMENT PROCESSOR OR BANK; OR (E) THE LIMITATION OF THE FUNCTIONING OF ANY SERVICES OR SOFTWARE, HARDWARE, OR EQUIPMENT ASSOCIATED THEREWITH.";

        /// <summary>
        /// Three lettered clauses, (a) to (c); clauses (a) and (b) end with two spaces before "\n".
        /// The six-month limit is text only. This constant writes the possessive with a straight
        /// apostrophe and one space after each clause letter, while TermsViewViewModel's copy uses
        /// a typographic apostrophe and a wider gap after the letters.
        /// </summary>
        public const string Item_LimitationOfLiability = "(a) BELVILIX'S TOTAL AGGREGATE LIABILITY UNDER THIS AGREEMENT WILL NOT EXCEED THE AGGREGATE AMOUNT RECEIVED BY BELVILIX FROM YOU FOR PROVIDING THE SERVICES TO YOU UNDER THIS AGREEMENT DURING THE SIX (6) MONTHS PRECEDING THE DATE ON WHICH THE CLAIM AROSE. THE FOREGOING LIMITATIONS SHALL APPLY TO THE FULL EXTENT PERMITTED BY LAW, AND ARE NOT INTENDED TO ASSERT ANY LIMITATIONS OR DEFENSES WHICH ARE PROHIBITED BY LAW.  \n" +
                                                         "(b) EXCEPT WHERE PROHIBITED BY LAW, UNDER NO CIRCUMSTANCE WILL BELVILIX OR ANY OF ITS PARENTS, AFFILIATES OR VENDORS (OR ANY OFFICERS, DIRECTORS, EMPLOYEES OR AGENTS OF THE PARTIES, OR ITS PARENTS, AFFILIATES OR VENDORS) BE LIABLE FOR AND YOU HEREBY WAIVE YOUR RIGHT TO CLAIM ANY INDIRECT, SPECIAL, INCIDENTAL, EXEMPLARY OR CONSEQUENTIAL OR PUNITIVE DAMAGES (INCLUDING LOSS OF PROFITS, BUSINESS OR REVENUES, ANTICIPATED SAVINGS, LOSS OF GOODWILL OR REPUTATION, COSTS OF DELAY, LOSS OR DAMAGED DATA, COST OF CAPITAL, COST OF SUBSTITUTE GOODS, FACILITIES, SERVICES OR REPLACEMENT SERVICES, DOWNTIME COSTS OR THE INCURRING OF LIABILITY FOR LOSS OR DAMAGE OF ANY NATURE WHATSOEVER SUFFERED BY THIRD PARTIES) DIRECTLY OR INDIRECTLY RELATING TO OR ARISING OUT OF THIS AGREEMENT OR THE SERVICES, ALL REGARDLESS OF THE FORM OF ACTION, WHETHER IN CONTRACT, TORT (INCLUDING NEGLIGENCE), STRICT LIABILITY OR OTHERWISE, AND WHETHER OR NOT SUCH DAMAGES WERE FORESEEN OR UNFORESEEN, REGARDLESS OF WHETHER IT HAS BEEN ADVISED OF THE POSSIBILITY OF SUCH DAMAGES.  \n" +
                                                         "(c) ALL LIMITATIONS AND DISCLAIMERS STATED IN THIS SECTION ALSO APPLY TO BELVILIX'S THIRD PARTY LICENSORS, PROVIDERS AND SUPPLIERS, AS THIRD PARTY BENEFICIARIES OF THIS AGREEMENT.";

        /// <summary>
        /// A single sentence with no escapes.
        /// </summary>
        public const string Item_NoThirdPartyBeneficiaries = "Except as otherwise specifically stated in this Agreement, the provisions of this Agreement are for the benefit of the parties hereto and not for any other person.";

        /// <summary>
        /// A single sentence with no escapes; "either party" here refers to the two parties named
        /// in Header_1.
        /// </summary>
        public const string Item_NonExclusive = "Each party acknowledges and agrees that the rights granted to the other party in this Agreement are non-exclusive, and that, without limiting the generality of the foregoing, nothing in this Agreement shall be deemed or construed to prohibit either party from participating in similar business arrangements as those described herein.";

        /// <summary>
        /// Two sentences in one string with no escapes.
        /// </summary>
        public const string Item_IndependentContractors = "The parties are independent contractors and nothing in this Agreement shall make them joint venturers, partners, employees, agents or other representatives of the other party. Neither party shall make any representation that suggests otherwise.";

        /// <summary>
        /// One paragraph with no escapes; it states two rules, on failure to enforce and on written
        /// waivers, one after the other in the same block.
        /// </summary>
        public const string Item_WaiversOfDefaualt = "The failure of any party to insist on or enforce strict performance of any provision of this Agreement or to exercise any right or remedy under this Agreement or applicable law will not be construed as a waiver or relinquishment to any extent of the right to assert or rely upon any such provision, right or remedy in that or any other instance; rather, the same will be and remain in full force and effect. Waiver by either party of a breach of any provision contained herein must be in writing, and no such waiver will be construed as a waiver of any other and/or succeeding breach of such provision or a waiver of the provision itself.";

        /// <summary>
        /// All-capital text stored as typed, in one paragraph with no escapes. Any change of case
        /// has to be made in the string itself, since nothing applies it when the text is shown.
        /// </summary>
        public const string Item_GoverningLawVenue = "YOU AGREE THAT THE SUBSTANTIVE LAWS OF THE STATE OF NEW JERSEY, EXCLUDING ITS CONFLICTS OF LAWS RULES, WILL BE APPLIED TO GOVERN, CONSTRUE AND ENFORCE ALL OF THE RIGHTS AND DUTIES OF THE PARTIES ARISING FROM OR RELATING IN ANY WAY TO THE SUBJECT MATTER OF THIS AGREEMENT. YOU HEREBY IRREVOCABLY CONSENT TO THE EXCLUSIVE PERSONAL JURISDICTION OF AND VENUE IN THE STATE AND FEDERAL COURTS LOCATED IN MONMOUTH COUNTY, NEW JERSEY, AND WAIVE ANY OBJECTION TO SUCH JURISDICTION OR VENUE.";

        /// <summary>
        /// One paragraph with no escapes or lettered clauses.
        /// </summary>
        public const string Item_AssignmentAndDelegation = "Belvilix may assign this Agreement and any of its rights and obligations hereunder without notice to, or need to obtain consent from you, and you agree to make all subsequent payments as directed. You may not assign or otherwise transfer this Agreement (by operation of law or otherwise), or any of your rights or obligations hereunder, in whole or in part, to any other person or entity. Any attempt to do so shall be automatically null and void. Belvilix may perform all of the Services to be performed under this Agreement directly or may have some or all of the Services performed by its subsidiaries, affiliates or subcontractors.";

        /// <summary>
        /// One paragraph. The notice periods of ten (10) and thirty (30) days are text only. This
        /// constant writes "days' notice" with a straight apostrophe, while TermsViewViewModel's
        /// copy uses a typographic one, so the strings differ at that character.
        /// </summary>
        public const string Item_Amendments = "No amendment, modification, or change to any provision of this Agreement, nor consent to any departure by either party therefrom, will in any event be effective unless the same will be in writing and signed by the other party, and then such consent will be effective only in the specific instance and for the specific purpose for which given. Notwithstanding the foregoing, Belvilix may amend this Agreement at any time upon written or electronic notice to you of not less than ten (10) days prior to the effective date of such amendment; provided that the addition or change of service fees, will become effective upon at least thirty (30) days' notice. If you do not agree to such amendments, your sole remedy is to cease use of the Services and immediately terminate this Agreement upon written notice to Belvilix. Your continued use of the Services following notice of such amendment will be deemed as your acceptance and agreement to such changes.";

        /// <summary>
        /// Here "Belvilix's" uses a straight apostrophe, while the view model's copy uses a
        /// typographic one.
        /// </summary>
        public const string Item_EntireAgreement = "This Agreement, together with all of Belvilix's policies referenced herein, sets forth the entire agreement between the parties, and supersedes any and all prior or contemporaneous oral or written agreements or understandings between the parties, as to the subject matter of this Agreement. You acknowledge that this Agreement reflects an informed, voluntary allocation between Belvilix and you of all risks (both known and unknown) associated with the Services.";

        /// <summary>
        /// One paragraph with no escapes. It says headings do not affect meaning, which matters
        /// here because the section titles are supplied by the displaying code, not by these
        /// constants.
        /// </summary>
        public const string Item_Severability = "If any provision of this Agreement is held to be invalid or unenforceable for any reason, the remaining provisions will continue in full force without being impaired or invalidated in any way. The parties agree to replace any invalid provision with a valid provision, which most closely approximates the intent and economic effect of the invalid provision. Headings are used for convenience of reference only and in no way define, limit, construe or describe the scope or extent of any section, or in any way affect this Agreement.";

        /// <summary>
        /// A single sentence with no escapes.
        /// </summary>
        public const string Item_OtherAgreements = "You expressly authorize Belvilix to investigate, re-examine, and report business payment and credit history at any time and exchange such information with others in connection with the use of the Services by you.";

        /// <summary>
        /// Three lettered clauses, (a) to (c); clauses (a) and (b) end with two spaces before "\n",
        /// and clause (b) holds the postal and email contact text, with its own inline sub-list (a)
        /// to (c). Clause (a) here uses a straight apostrophe where TermsViewViewModel's copy has a
        /// typographic one, and that copy puts several spaces after the letters of clauses (b) and
        /// (c).
        /// </summary>
        public const string Item_Notices = "(a) When you use the Services or send emails to Belvilix, you are communicating with Belvilix electronically. You consent to receive communications from Belvilix electronically. Belvilix may communicate with you by email or by posting notices on the merchant portal on Belvilix's website. You agree that all agreements, notices, disclosures and other communications that Belvilix provides to you electronically satisfy any legal requirement that such communications be in writing.  \n" +
                                 "(b) Notices required under this Agreement by you must be provided to Belvilix at 100 Sample Road, Springfield, NJ 00000, Attention: Customer Support or by email at support@gateway.example. Notice by Belvilix to you (including notice of changes to this Agreement) shall be deemed given when: (a) transmitted to your primary email address on file with Belvilix; or (b) mailed via the U.S. mail or hand-delivered to your address on file with Belvilix; or (c) when posted to the merchant portal. Written notices will be deemed given upon personal delivery, upon confirmation of receipt if sent by fax, or three (3) days after the date of mailing if sent by certified or registered mail, postage prepaid. Email notices shall be deemed given the next business day following the date delivered.  \n" +
                                 "(c) If you send an email to Belvilix, you agree that the user ID and/or alias contained in the email is legally sufficient to verify you as the sender and the authenticity of the communication.";
    }
}
