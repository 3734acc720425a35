/*
 * Holds fixed EMV terminal configuration as hex and digit strings per card application: display
 * names, RID, PIX and AID values, version numbers, action codes, capability bytes, contactless
 * limits, data object lists and tag lists. A chain of parameter classes carries such values per
 * application. clsCertParams_Base, clsCertParams_CardBrand, clsCertParams and clsAID each extend
 * the one before. The middle two constructors take an instance of the level below and copy its
 * fields one by one into the new object. clsCAPK holds one certification authority public key
 * record, and the enums name cardholder verification results, cryptogram kinds, entry methods,
 * host decisions and PIN capability.
 */
using System.Diagnostics;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;

namespace xCore
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    public sealed partial class xEMV
    {
        /// <summary>
        /// Display names per brand or application. AmexCredit carries the same text as Amex, so a
        /// comparison against either one matches both.
        /// </summary>
        public const string Amex = "Amex";
        public const string AmexCredit = "Amex";
        public const string Discover = "Discover";
        public const string DiscoverZIP = "DiscoverZIP";
        public const string DiscoverDPAS = "DiscoverDPAS";
        public const string DNASharedDebit = "SharedDebit";
        public const string Interac = "Interac";
        public const string JCB = "JCB";
        public const string MasterCard = "MasterCard";
        public const string MasterCardCredit = "MC Credit";
        public const string MasterCardDebit = "MasterCardDebit";
        public const string MasterCardInternationalMaestro = "Maestro";
        public const string MasterCardUSMaestro = "Debit MasterCard";
        public const string Visa = "Visa";
        public const string VisaUSCommonDebit = "Visa US Debit";
        public const string DiscoverUSCommonDebit = "Discover Debit";
        public const string VisaCredit = "Visa Credit";
        public const string VisaElectron = "Visa Electron";
        public const string VisaInterlink = "Interlink";
        public const string UnionPayCredit = "UnionPay Credit";
        public const string UnionPayQuasiCredit = "UP QuasiCredit";
        public const string UnionPayDebit = "UnionPay Debit";
        public const string UnionPayUSCommonDebit = "UP US Debit";
        /// <summary>
        /// Registered application provider identifiers, ten hex digits each. An AID is its RID
        /// followed by a PIX. For example, RID_Visa A000000003 plus PIX_VisaCreditDebitInt 1010
        /// gives AID_VisaCreditDebitInternational A0000000031010.
        /// </summary>
        public const string RID_Amex = "A000000025";
        public const string RID_DiscoverZIP = "A000000324";
        public const string RID_Discover = "A000000152";
        public const string RID_DNASharedDebit = "A000000620";
        public const string RID_VisaUSCommonDebit = "A000000098";
        public const string RID_JCB = "A000000065";
        public const string RID_MC = "A000000004";
        public const string RID_Visa = "A000000003";
        public const string RID_Interac = "A000000277";
        public const string RID_UnionPay = "A000000333";
        /// <summary>
        /// Proprietary application identifier extensions. The same PIX text recurs across brands
        /// (1010 appears for several), so a PIX only identifies an application together with its
        /// RID.
        /// </summary>
        public const string PIX_Amex = "01";
        public const string PIX_DiscoverZIP = "1010";
        public const string PIX_DiscoverDPAS = "3010";
        public const string PIX_DiscoverUSCommonDebit = "4010";
        public const string PIX_JCB = "1010";
        public const string PIX_MCCredit = "1010";
        public const string PIX_MCMaestroUS = "2203";
        public const string PIX_MCMaestroInt = "3060";
        public const string PIX_VisaUSCommonDebit = "0840";
        public const string PIX_VisaCreditDebitInt = "1010";
        public const string PIX_VisaElectron = "2010";
        public const string PIX_VisaInterlink = "3010";
        public const string PIX_Interac = "1010";
        public const string PIX_UnionPay = "0101";
        public const string PIX_DNASharedDebit = "0620";
        /// <summary>
        /// Two-digit suffixes that follow RID and PIX in the four AID_UnionPay values. For example,
        /// A000000333 plus 0101 plus 02 gives AID_UnionPayCredit A000000333010102. clsAID builds
        /// its AID as RID plus PIX only, so such an entry needs the suffix inside its pix argument.
        /// </summary>
        public const string EXT_UnionPayCredit = "02";
        public const string EXT_UnionPayQuasiCredit = "03";
        public const string EXT_UnionPayDebit = "01";
        public const string EXT_UnionPayUSCommonDebit = "08";
        /// <summary>
        /// Full AIDs written out as literals rather than built from the RID and PIX constants, so
        /// editing a RID or PIX constant does not change them. Each one equals its RID and PIX
        /// joined, plus an EXT suffix where one exists. For example, RID_Amex A000000025 plus
        /// PIX_Amex 01 gives A00000002501.
        /// </summary>
        public const string AID_Amex = "A00000002501";
        public const string AID_DiscoverZIP = "A0000003241010";
        public const string AID_DiscoverDPAS = "A0000001523010";
        public const string AID_DiscoverUSCommonDebit = "A0000001524010";
        public const string AID_JCB = "A0000000651010";
        public const string AID_MasterCardCredit = "A0000000041010";
        public const string AID_MasterCardInternationalMaestro = "A0000000043060";
        public const string AID_MasterCardUSMaestro = "A0000000042203";
        public const string AID_VisaUSCommonDebit = "A0000000980840";
        public const string AID_VisaCreditDebitInternational = "A0000000031010";
        public const string AID_VisaElectron = "A0000000032010";
        public const string AID_VisaInterlink = "A0000000033010";
        public const string AID_Interac = "A0000002771010";
        public const string AID_UnionPayCredit = "A000000333010102";
        public const string AID_UnionPayQuasiCredit = "A000000333010103";
        public const string AID_UnionPayDebit = "A000000333010101";
        public const string AID_UnionPayUSCommonDebit = "A000000333010108";
        public const string AID_DNASharedDebit = "A0000006200620";
        /// <summary>
        /// Application version numbers as four hex digits (two bytes), a primary and a secondary
        /// per brand.
        /// </summary>
        public const string AVN_Amex_Pri = "0001";
        public const string AVN_Amex_Sec = "";
        public const string AVN_Disc_Pri = "0001";
        public const string AVN_Disc_Sec = "0001";
        public const string AVN_JCB_Pri = "0200";
        public const string AVN_JCB_Sec = "0120";
        public const string AVN_MC_Pri = "0002";
        public const string AVN_MC_Sec = "0002";
        public const string AVN_Visa_Pri = "0096";
        public const string AVN_Visa_Sec = "008C";
        public const string AVN_Interac_Pri = "0001";
        public const string AVN_Interac_Sec = "0001";
        public const string AVN_UnionPay_Pri = "0020";
        public const string AVN_UnionPay_Sec = "";
        public const string AVN_DNASharedDebit_Pri = "0001";
        public const string AVN_DNASharedDebit_Sec = "";
        /// <summary>
        /// Acquirer identifiers kept as strings. They are not all the same length: two have six
        /// digits and two have five.
        /// </summary>
        public const string AcquirerID_Visa = "412700";
        public const string AcquirerID_MC = "12097";
        public const string AcquirerID_Disc = "610046";
        public const string AcquirerID_Amex = "00000";
        /// <summary>
        /// Integer codes of the kind held in clsCertParams.TransactionScheme. Several brands share
        /// a value (192 for three, 128 for three others), so the number alone does not identify a
        /// brand.
        /// </summary>
        public const int TransactionScheme_Visa = 192;
        public const int TransactionScheme_MC = 209;
        public const int TransactionSceme_Maestro = 80;
        public const int TransactionScheme_Disc = 192;
        public const int TransactionScheme_Amex = 194;
        public const int TransactionScheme_Interac = 128;
        public const int TransactionScheme_UnionPay = 128;
        public const int TransactionScheme_DNASharedDebit = 128;
        public const int TransactionScheme_JCB = 192;
        /// <summary>
        /// Integer codes of the kind held in clsCertParams.ApplicationFlow. Disc and JCB share 13,
        /// so a flow value can map back to more than one brand.
        /// </summary>
        public const int ApplicationFlow_MC = 1;
        public const int ApplicationFlow_Amex = 2;
        public const int ApplicationFlow_Visa = 6;
        public const int ApplicationFlow_Disc = 13;
        public const int ApplicationFlow_JCB = 13;
        public const int ApplicationFlow_Interac = 21;
        public const int ApplicationFlow_UnionPay = 22;
        public const int ApplicationFlow_DNASharedDebit = 23;
        /// <summary>
        /// Terminal transaction qualifiers as eight hex digits (four bytes). Five of these
        /// constants are all zeros.
        /// </summary>
        public const string TTQ_Visa = "36000000";
        public const string TTQ_Interlink = "34000000";
        public const string TTQ_Visa_Ingenico = "B6004000";
        public const string TTQ_MC = "00000000";
        public const string TTQ_Disc = "B6A04000";
        public const string TTQ_Amex = "00000000";
        public const string TTQ_Interac = "00000000";
        public const string TTQ_UnionPay = "00000000";
        public const string TTQ_DNASharedDebit = "00000000";
        /// <summary>
        /// Single-byte building blocks of the three-byte terminal capabilities strings below. The
        /// first byte is KeySwipeChip or SwipeChip, the second a CVM_ value, and the third SecCap
        /// or SecCap_CDA. CVM_OnlinePinSignature and SwipeChip share the text 60 but fill different
        /// positions.
        /// </summary>
        public const string KeySwipeChip = "E0";
        public const string SwipeChip = "60";
        public const string CVM_All = "F8";
        public const string CVM_NoOnlinePin = "B8";
        public const string CVM_NoEncipheredPinOnline = "A8";
        public const string CVM_NoEncipheredPinOffline = "E8";
        public const string CVM_OnlinePinNoCVM = "48";
        public const string CVM_OnlinePin = "40";
        public const string CVM_NoCVM = "08";
        public const string CVM_NoOfflinePin = "68";
        public const string CVM_SigNoCVM = "28";
        public const string CVM_OnlinePinSignature = "60";
        public const string SecCap = "C8";
        public const string SecCap_CDA = "08";
        /// <summary>
        /// Each value is the three bytes written out as one literal. For example, KeySwipeChip E0 +
        /// CVM_All F8 + SecCap C8 gives E0F8C8, and TermCap_NoPin_CDA is E0 + CVM_SigNoCVM 28 +
        /// SecCap_CDA 08. The literals are not built from the byte constants, so editing a CVM_
        /// value leaves these unchanged.
        /// </summary>
        public const string TermCap_AllCVMs = "E0F8C8";
        public const string TermCap_NoOnlinePin = "E0B8C8";
        public const string TermCap_NoEncipheredPinOnline = "E0A8C8";
        public const string TermCap_NoEncipheredPinOffline = "E0E8C8";
        public const string TermCap_OnlineAndNoCVM = "E048C8";
        public const string TermCap_Online = "E040C8";
        public const string TermCap_NoCVM = "E008C8";
        public const string TermCap_NoOfflinePin = "E068C8";
        public const string TermCap_NonKeyed_NoPin = "6028C8";
        public const string TermCap_NoPin = "E028C8";
        public const string TermCap_NoOnline_CDA = "E0B808";
        public const string TermCap_NoPin_CDA = "E02808";
        public const string TermCap_Online_CDA = "E04008";
        public const string TermCap_NoCVM_CDA = "E00808";
        public const string TermCap_OnlineAndSignature_CDA = "E06008";
        /// <summary>
        /// Five bytes (ten hex digits) of additional terminal capabilities and one byte of terminal
        /// type, each a single value with no per-brand variant.
        /// </summary>
        public const string AdditionalTerminalCapabilities = "7100D0B001";
        public const string TermType = "22";
        /// <summary>
        /// Terminal action codes as ten hex digits (five bytes), in default, denial and online
        /// triples per brand. The MC entries have separate credit and debit default and online
        /// codes but one shared denial code, TACDenial_MC.
        /// </summary>
        public const string TACDefault_Amex = "C800000000";
        public const string TACDenial_Amex = "0000000000";
        public const string TACOnline_Amex = "C800000000";
        public const string TACDefault_Disc = "DC00002000";
        public const string TACDenial_Disc = "0010000000";
        public const string TACOnline_Disc = "FCE09CF800";
        public const string TACDefault_MCCredit = "FC50B8A000";
        public const string TACDenial_MC = "0000000000";
        public const string TACOnline_MCCredit = "FC50808800";
        public const string TACDefault_MCDebit = "FC50BCA000";
        public const string TACOnline_MCDebit = "FC50BCF800";
        public const string TACDefault_Visa = "DC4000A800";
        public const string TACDenial_Visa = "0010000000";
        public const string TACOnline_Visa = "D84004F800";
        public const string TACDefault_Interac = "0000000000";
        public const string TACDenial_Interac = "0000000000";
        public const string TACOnline_Interac = "0000000000";
        public const string TACDefault_UnionPay = "D84004F800";
        public const string TACDenial_UnionPay = "0010000000";
        public const string TACOnline_UnionPay = "D84004F800";
        public const string TACDefault_DNASharedDebit = "FC50ACA000";
        public const string TACDenial_DNASharedDebit = "0000000000";
        public const string TACOnline_DNASharedDebit = "FC50BCF800";
        /// <summary>
        /// Sixteen hex digits (eight bytes) each. The _V variants equal their plain counterparts
        /// except TerminalRiskManagement_MCGlobalMaestro_V, whose first byte is 44 instead of 4C.
        /// </summary>
        public const string TerminalRiskManagement_MCCredit = "6C7A000000000000";
        public const string TerminalRiskManagement_MCGlobalMaestro = "4C7A800000000000";
        public const string TerminalRiskManagement_MCUSMaestro = "487A800000000000";
        public const string TerminalRiskManagement_MCCredit_V = "6C7A000000000000";
        public const string TerminalRiskManagement_MCGlobalMaestro_V = "447A800000000000";
        public const string TerminalRiskManagement_MCUSMaestro_V = "487A800000000000";
        /// <summary>
        /// Contactless amounts as twelve zero-padded decimal digits. CtlsTRNLimit_Amex 000000001500
        /// holds 1500, which is 15.00 in a currency with two minor digits, and
        /// ContactlessFloorLimit is a zero amount.
        /// </summary>
        public const string ContactlessFloorLimit = "000000000000";
        public const string ContactlessTRNLimit = "000000010000";
        public const string ContactlessTRNLimit_Live = "000010000000";
        public const string ContactlessTRNLimit_Ingenico = "000999999900";
        public const string CtlsTRNLimit_OnDeviceCVM = "000000100000";
        public const string CtlsTRNLimit_NoOnDeviceCVM = "000000050000";
        public const string CtlsTRNLimit_Amex = "000000001500";
        public const string CtlsTRNLimit_DiscoverTest = "000000050000";
        /// <summary>
        /// Contactless CVM limits in the same twelve-digit form. CtlsCVMLimit_Credit_Visa
        /// 000000002500 holds 2500, and the all-zero entries are zero amounts.
        /// </summary>
        public const string CtlsCVMLimit_Debit = "000000000000";
        public const string CtlsCVMLimit_Credit_Visa = "000000002500";
        public const string CtlsCVMLimit_Credit_MC = "000000005000";
        public const string CtlsCVMLimit_CommonDebit_MC = "000000005000";
        public const string CtlsCVMLimit_Credit_Amex = "000000001000";
        public const string CtlsCVMLimit_Credit_Disc = "000000005000";
        public const string CtlsCVMLimit_Credit_JCB = "000000000000";
        public const string CtlsCVMLimit_Credit_UnionPay = "000000005000";
        /// <summary>
        /// Contactless action code triples, ten hex digits each like the contact ones. The common
        /// debit triples use FFFFFFFFFF, every bit set, for both default and online.
        /// </summary>
        public const string CtlsTACDefault_Visa = "DC4000A800";
        public const string CtlsTACDenial_Visa = "0010000000";
        public const string CtlsTACOnline_Visa = "DC4004F800";
        public const string CtlsTACDefault_Visa_CommonDebit = "FFFFFFFFFF";
        public const string CtlsTACDenial_Visa_CommonDebit = "0000000000";
        public const string CtlsTACOnline_Visa_CommonDebit = "FFFFFFFFFF";
        public const string CtlsTACDefault_MCCredit = "FC509C8800";
        public const string CtlsTACDenial_MC = "0000000000";
        public const string CtlsTACOnline_MCCredit = "FC509C8800";
        public const string CtlsTACDefault_MCDebit = "FC501C8800";
        public const string CtlsTACDenial_MCDebit = "0000800000";
        public const string CtlsTACOnline_MCDebit = "FC501C8800";
        public const string CtlsTACDefault_MC_Default = "FE50BCA000";
        public const string CtlsTACDenial_MC_Default = "0000000000";
        public const string CtlsTACOnline_MC_Default = "FE50BCF800";
        public const string CtlsTACDefault_Disc = "";
        public const string CtlsTACDenial_Disc = "";
        public const string CtlsTACOnline_Disc = "";
        public const string CtlsTACDefault_Disc_CommonDebit = "FFFFFFFFFF";
        public const string CtlsTACDenial_Disc_CommonDebit = "0010000000";
        public const string CtlsTACOnline_Disc_CommonDebit = "FFFFFFFFFF";
        public const string CtlsTACDefault_JCB = "FC6024A800";
        public const string CtlsTACDenial_JCB = "0010000000";
        public const string CtlsTACOnline_JCB = "FC6024F800";
        public const string CtlsTACDefault_UnionPay = "D84004A800";
        public const string CtlsTACDenial_UnionPay = "0000580000";
        public const string CtlsTACOnline_UnionPay = "D84004F800";
        public const string CtlsTACDefault_Interac = "0000008000";
        public const string CtlsTACDenial_Interac = "0000100000";
        public const string CtlsTACOnline_Interac = "0000008000";
        public const string CtlsTACDefault_DNA = "FC50ACA000";
        public const string CtlsTACDenial_DNA = "0000000000";
        public const string CtlsTACOnline_DNA = "FC50BCF800";
        public const string CtlsTACDefault_Amex = "DC50840000";
        public const string CtlsTACDenial_Amex = "0000000000";
        public const string CtlsTACOnline_Amex = "C400000000";
        /// <summary>
        /// Data object lists written as tag and length pairs in hex, separated by spaces. 9F0206 is
        /// tag 9F02 with length 06, and 9505 is tag 95 with length 05. DDOL_Default holds the
        /// single pair 9F37 with length 04.
        /// </summary>
        public const string TDOL_Default = "9F0206 5F2A02 9A03 9C01 9505 9F3704";
        public const string TDOL_Visa = "9F0206";
        public const string TDOL_JCB = "9F0206";
        public const string TDOL_Amex = "";
        public const string DDOL_Default = "9F3704";
        /// <summary>
        /// Values of the kind held in clsCertParams_CardBrand.ModifyCandidateList.
        /// </summary>
        public const bool MdfyCndList_Default = false;
        public const bool MdfyCndList_VisaDebit = true;
        /// <summary>
        /// Kernel identifiers as hex text, of the kind held in clsAID.Kernel.
        /// </summary>
        public const string MasterCardCredit_Kernel = "20";
        public const string Maestro_Kernel = "A0";
        /// <summary>
        /// Tag lists as hex tag strings. These are static fields, not const, so the arrays can be
        /// reassigned or have entries changed at run time, and any change is seen by every reader.
        /// Entries are not unique within every list, so code building a set from one should expect
        /// repeats.
        /// </summary>
        public static string[] RequiredTags_FD_Auth = new string[] { "???", "5F2A", "5F34", "82", "84", "95", "9A", "9C", "9F02", "9F03", "9F06", "9F0D", "9F0E", "9F0F", "9F10", "9F1A", "9F1E", "9F1F", "9F26", "9F27", "9F33", "9F34", "9F35", "9F36", "9F37", "9F42", "9F66", "9F6E", "9F7C", "4F", "5F20", "5F24", "50", "57", "5F30", "8C", "8D", "8E", "8F", "9F05", "9F09", "9F26", "9F63" };
        public static string[] RequiredTags_FD_Settlement = new string[] { "???", "4F", "50", "57", "5F2A", "5F34", "82", "84", "95", "9A", "9B", "9C", "9F03", "9F08", "9F09", "9F1A", "9F26", "9F27", "9F36", "9F37", "9F53", "9F6E", "8C", "8D", "8E", "8F", "9F05", "9F27", "9F4C" };
        public static string[] RequiredTags_Omaha = new string[] { "???", "4F", "50", "57", "5A", "5F20", "5F24", "5F2A", "5F30", "5F34", "82", "84", "8C", "8D", "8E", "8F", "95", "9A", "9B", "9C", "9F02", "9F03", "9F06", "9F08", "9F09", "9F0D", "9F0E", "9F0F", "9F10", "9F1A", "9F1E", "9F26", "9F27", "9F33", "9F34", "9F35", "9F36", "9F37", "9F41", "9F42", "9F53", "9F5B", "9F66", "9F6E", "9F7C", "9F26" };
        public static string[] RequiredTags_TSYS_Auth = new string[] { "???", "4F", "50", "55", "56", "57", "58", "5A", "5F20", "5F24", "5F25", "5F2A", "5F30", "5F34", "82", "84", "8A", "8C", "8D", "8E", "8F", "91", "95", "9A", "9B", "9C", "9F02", "9F03", "9F06", "9F09", "9F10", "9F1A", "9F1E", "9F26", "9F27", "9F33", "9F34", "9F35", "9F36", "9F37", "9F41", "9F53", "9F5B", "9F66", "9F6E", "9F7C", "9F26", "9F27", "9F3602" };
        public static string[] RequiredTags_TSYS_Settlement = new string[] { "???", "4F", "57", "5F2A", "5F34", "82", "84", "8A", "95", "97", "9A", "9F02", "9F1A", "9F26", "9F27", "9F36", "9F37", "9F53", "8C", "8D", "8E", "8F", "9F09", "9F49", "9F4C", "9F51", "9F6E", "9F03", "9B", "9F10", "9F12", "9F33" };
        public static string[] ConstructedTags_IDTech = new string[] { "???", "4F", "50", "56", "5F20", "5F2A", "5F30", "5F34", "82", "84", "9A", "9C", "9F02", "9F03", "9F0D", "9F0E", "9F0F", "9F10", "9F12", "9F1A", "9F1E", "9F26", "9F27", "9F33", "9F34", "9F36", "9F37", "9F41", "9F42", "9F53", "57", "5A", "5F24", "5F25", "5F28", "9F07", "9F08", "8E", "8F", "9F32", "9F47", "9F48", "9F49", "9F4A", "9F4C", "?¶¶?" };

        /// <summary>
        /// One certification authority public key record: RID, key index, modulus, exponent and
        /// checksum as strings, plus the AdditionalParameters and ListType properties.
        /// </summary>
        public class clsCAPK : IymwDictionary
        {
            private solvodexDictionary _AdditionalParameters;

            /// <summary>
            /// Plain get and set over a backing field with no checks. Neither constructor sets it,
            /// so it stays null until assigned.
            /// </summary>
            public solvodexDictionary AdditionalParameters
            {
                [DebuggerNonUserCode] get => _AdditionalParameters;
                [DebuggerNonUserCode]
                set => _AdditionalParameters = value;
            }

            private solvodexDictionary.EnumListTypes _ListType;

            /// <summary>
            /// Plain get and set over a backing field. No constructor assigns it, so it keeps the
            /// enum's zero value until set.
            /// </summary>
            public solvodexDictionary.EnumListTypes ListType
            {
                [DebuggerNonUserCode] get => _ListType;
                [DebuggerNonUserCode]
                set => _ListType = value;
            }

            public string RID;
            public string PKIndex;
            public string Modulus;
            public string Exponent;
            public string Checksum;

            [DebuggerNonUserCode]
            public clsCAPK()
            {
            }

            /// <summary>
            /// Arguments come in the order rid, pkIndex, checksum, exponent, modulus, which differs
            /// from the field order, so positional callers pass checksum before exponent and
            /// modulus. Values are stored as given, with no length or hex checks.
            /// </summary>
            [DebuggerNonUserCode]
            public clsCAPK(
              string rid,
              string pkIndex,
              string checksum,
              string exponent,
              string modulus)
              : base()
            {
                RID = rid;
                PKIndex = pkIndex;
                Checksum = checksum;
                Exponent = exponent;
                Modulus = modulus;
            }
        }

        /// <summary>
        /// Contact parameters shared by every level of the parameter chain. clsCertParams_CardBrand
        /// copies these ten fields from a base instance.
        /// </summary>
        public class clsCertParams_Base : IymwDictionary
        {
            public string AddtlTermCap;
            public bool AllowFallback;
            public bool AllowPartialMatch;
            public string CurrCode;
            public string DefaultDDOL;
            public int FloorLimit;
            public int RSThreshold;
            public short TargetRSPercent;
            public short MaxTargetRSPercent;
            public string TerminalRiskManagement;
            private solvodexDictionary _AdditionalParameters;
            private solvodexDictionary.EnumListTypes _ListType;

            public solvodexDictionary AdditionalParameters
            {
                [DebuggerNonUserCode] get => _AdditionalParameters;
                [DebuggerNonUserCode]
                set => _AdditionalParameters = value;
            }

            public solvodexDictionary.EnumListTypes ListType
            {
                [DebuggerNonUserCode] get => _ListType;
                [DebuggerNonUserCode]
                set => _ListType = value;
            }

            [DebuggerNonUserCode]
            public clsCertParams_Base()
            {
            }

            /// <summary>
            /// Parameter order does not follow field order, and terminalRiskManagement is assigned
            /// last. targetRsPercent and maxTargetRsPercent are both short with rsThreshold between
            /// them, so swapping the two still compiles. AdditionalParameters and ListType are left
            /// unset.
            /// </summary>
            [DebuggerNonUserCode]
            public clsCertParams_Base(
              string additionallTerminalCapabilities,
              string currentCode,
              string defaultDdol,
              short targetRsPercent,
              int rsThreshold,
              short maxTargetRsPercent,
              string terminalRiskManagement,
              bool allowFallback,
              bool allowPartialMatch,
              int floorLimit)
              : base()
            {
                AddtlTermCap = additionallTerminalCapabilities;
                CurrCode = currentCode;
                DefaultDDOL = defaultDdol;
                TargetRSPercent = targetRsPercent;
                RSThreshold = rsThreshold;
                MaxTargetRSPercent = maxTargetRsPercent;
                AllowFallback = allowFallback;
                AllowPartialMatch = allowPartialMatch;
                FloorLimit = floorLimit;
                TerminalRiskManagement = terminalRiskManagement;
            }
        }

        /// <summary>
        /// Adds per-brand acquirer ID, candidate list flag, TDOL, TTQ, version numbers and action
        /// codes on top of the base contact parameters.
        /// </summary>
        public class clsCertParams_CardBrand : clsCertParams_Base
        {
            public string AcquirerID;
            public bool ModifyCandidateList;
            public string DefaultTDOL;
            public string TTQ;
            public string AVN_Primary;
            public string AVN_Secondary;
            public string TACDefault;
            public string TACDenial;
            public string TACOnline;

            [DebuggerNonUserCode]
            public clsCertParams_CardBrand()
            {
            }

            /// <summary>
            /// Reads the ten base fields from certParamsBase and hands them to the base
            /// constructor. The new object takes the values current at the call, and later
            /// assignments to certParamsBase's fields do not reach it. AdditionalParameters and
            /// ListType are not copied. A null certParamsBase throws NullReferenceException before
            /// any field is set.
            /// </summary>
            [DebuggerNonUserCode]
            public clsCertParams_CardBrand(
              clsCertParams_Base certParamsBase,
              string acquirerID,
              bool modifyCandidateList,
              string defaultTdol,
              string ttq,
              string avnPrimary,
              string avnSecondary,
              string tacDefault,
              string tacDenial,
              string tacOnline)
              : base(certParamsBase.AddtlTermCap, certParamsBase.CurrCode, certParamsBase.DefaultDDOL, certParamsBase.TargetRSPercent, certParamsBase.RSThreshold, certParamsBase.MaxTargetRSPercent, certParamsBase.TerminalRiskManagement, certParamsBase.AllowFallback, certParamsBase.AllowPartialMatch, certParamsBase.FloorLimit)
            {
                AcquirerID = acquirerID;
                ModifyCandidateList = modifyCandidateList;
                DefaultTDOL = defaultTdol;
                TTQ = ttq;
                AVN_Primary = avnPrimary;
                AVN_Secondary = avnSecondary;
                TACDefault = tacDefault;
                TACDenial = tacDenial;
                TACOnline = tacOnline;
            }
        }

        /// <summary>
        /// Adds terminal capabilities, contact and contactless support flags, scheme and flow
        /// codes, and the contactless limits and action codes.
        /// </summary>
        public class clsCertParams : clsCertParams_CardBrand
        {
            public bool SupportsEMVContact;
            public bool SupportsEMVContactless;
            public string TermCap;
            public int ApplicationFlow;
            public int TransactionScheme;
            public bool AllowSelection;
            public string CtlsFloorLimit;
            public string CtlsTRNLimit;
            public string CtlsCVMLimit;
            public string CtlsTACDefault;
            public string CtlsTACDenial;
            public string CtlsTACOnline;
            public string CtlsTermCap;
            public string CtlsNoCVMReqCVMCap;

            [DebuggerNonUserCode]
            public clsCertParams()
            {
            }

            /// <summary>
            /// Private constructor that every public constructor except the parameterless one
            /// routes through. It copies the brand fields from certParamsCardBrand the same way
            /// clsCertParams_CardBrand copies from its base instance, so the same null and snapshot
            /// rules apply.
            /// </summary>
            [DebuggerNonUserCode]
            private clsCertParams(
              clsCertParams_CardBrand certParamsCardBrand,
              string terminalCapabilities,
              bool supportsEmvContact,
              bool allowSelection,
              int transactionScheme,
              int applicationFlow,
              bool supportsEmvContactless,
              string ctlsFloorLimit,
              string ctlsTransactionLimit,
              string ctlsCvmLimit,
              string ctlsTacDefault,
              string ctlsTacDenial,
              string ctlsTacOnline,
              string ctlsTerminalCapabilities,
              string ctlsNoCvmReqCvmCap = "")
              : base(certParamsCardBrand, certParamsCardBrand.AcquirerID, certParamsCardBrand.ModifyCandidateList, certParamsCardBrand.DefaultTDOL, certParamsCardBrand.TTQ, certParamsCardBrand.AVN_Primary, certParamsCardBrand.AVN_Secondary, certParamsCardBrand.TACDefault, certParamsCardBrand.TACDenial, certParamsCardBrand.TACOnline)
            {
                ApplicationFlow = applicationFlow;
                AllowSelection = allowSelection;
                CtlsFloorLimit = ctlsFloorLimit;
                CtlsTRNLimit = ctlsTransactionLimit;
                CtlsCVMLimit = ctlsCvmLimit;
                CtlsTACDefault = ctlsTacDefault;
                CtlsTACDenial = ctlsTacDenial;
                CtlsTACOnline = ctlsTacOnline;
                CtlsTermCap = ctlsTerminalCapabilities;
                CtlsNoCVMReqCVMCap = ctlsNoCvmReqCvmCap;
                SupportsEMVContact = supportsEmvContact;
                SupportsEMVContactless = supportsEmvContactless;
                TermCap = terminalCapabilities;
                TransactionScheme = transactionScheme;
            }

            /// <summary>
            /// Contact-only form. TransactionScheme and ApplicationFlow become 0,
            /// SupportsEMVContactless is false, and every contactless string field is set to an
            /// empty string. This is the only public overload that can set AllowSelection.
            /// </summary>
            [DebuggerNonUserCode]
            public clsCertParams(
              clsCertParams_CardBrand certParamsCardBrand,
              string terminalCapabilities,
              bool supportsEmvContact,
              bool allowSelection)
              : this(certParamsCardBrand, terminalCapabilities, supportsEmvContact, allowSelection, 0, 0, false, "", "", "", "", "", "", "")
            {
            }

            /// <summary>
            /// Contact form with scheme and flow codes. AllowSelection and SupportsEMVContactless
            /// are false, and every contactless string field is set to an empty string.
            /// </summary>
            [DebuggerNonUserCode]
            public clsCertParams(
              clsCertParams_CardBrand certParamsCardBrand,
              string terminalCapabilities,
              bool supportsEmvContact,
              int transactionScheme,
              int applicationFlow)
              : this(certParamsCardBrand, terminalCapabilities, supportsEmvContact, false, transactionScheme, applicationFlow, false, "", "", "", "", "", "", "")
            {
            }

            /// <summary>
            /// Contactless form. SupportsEMVContactless is forced to true and AllowSelection to
            /// false. ctlsNoCvmReqCvmCap becomes an empty string when omitted.
            /// </summary>
            [DebuggerNonUserCode]
            public clsCertParams(
              clsCertParams_CardBrand certParamsCardBrand,
              string terminalCapabilities,
              bool supportsEmvContact,
              int transactionScheme,
              int applicationFlow,
              string ctlsFloorLimit,
              string ctlsTransactionLimit,
              string ctlsCvmLimit,
              string ctlsTacDefault,
              string ctlsTacDenial,
              string ctlsTacOnline,
              string ctlsTerminalCapabilities,
              string ctlsNoCvmReqCvmCap = "")
              : this(certParamsCardBrand, terminalCapabilities, supportsEmvContact, false, transactionScheme, applicationFlow, true, ctlsFloorLimit, ctlsTransactionLimit, ctlsCvmLimit, ctlsTacDefault, ctlsTacDenial, ctlsTacOnline, ctlsTerminalCapabilities, ctlsNoCvmReqCvmCap)
            {
            }
        }

        /// <summary>
        /// One application entry: AID parts, credit and debit support, naming, kernel, DRL fields
        /// and CVM limit fields on top of the full certification parameters.
        /// </summary>
        public class clsAID : clsCertParams
        {
            public string AID;
            public string RID;
            public string PIX;
            public bool SupportsCredit;
            public bool SupportsDebit;
            public bool IsCommonDebitAID;
            public string GroupName;
            public string RecommendedName;
            public string Kernel;
            public string DRL;
            public string DRLCtlsTRNLimit;
            public string DRLCtlsCVMLimit;
            public string DRLCtlsFloorLimit;
            public string Features;
            public string CVMAboveLimit;
            public string CVMBelowLimit;

            [DebuggerNonUserCode]
            public clsAID()
            {
            }

            /// <summary>
            /// Calls the parameterless base constructor, so every inherited certification field
            /// stays null, zero or false and must be filled separately. DRL, its three limit
            /// fields, Features and both CVM limit strings are also left null.
            /// </summary>
            [DebuggerNonUserCode]
            public clsAID(
              string rid,
              string pix,
              string groupName,
              string recommendedName,
              bool supportsCredit,
              bool supportsDebit,
              bool isCommonDebitAid,
              string kernel = "")
              : base()
            {
                RID = rid;
                PIX = pix;
                // AID is computed once here from RID and PIX, so changing RID or PIX later does
                // not update it. For example, rid A000000065 and pix 1010 give A0000000651010.
                AID = RID + PIX;
                GroupName = groupName;
                RecommendedName = recommendedName;
                SupportsCredit = supportsCredit;
                SupportsDebit = supportsDebit;
                IsCommonDebitAID = isCommonDebitAid;
                Kernel = kernel;
            }
        }

        /// <summary>
        /// Members take implicit values from 0 in declaration order, so inserting one shifts the
        /// numbers of all later members.
        /// </summary>
        public enum EnumCVM
        {
            Unknown,
            Signature,
            VerifiedByPin,
            NoSignatureRequired,
            VerifiedByPinAndSignature,
            PinVerificationFailed,
            NotPerformed,
        }

        /// <summary>
        /// Implicit values 0, 1 and 2 in declaration order, so reordering changes the number each
        /// name carries.
        /// </summary>
        public enum EnumCryptogram
        {
            AAC,
            TC,
            ARQC,
        }

        /// <summary>
        /// Values are explicit and not contiguous (0, 1, 5, 7, 80, 90, 91). The numbers, not
        /// declaration order, carry the meaning, so integers cast to this enum must match them
        /// exactly.
        /// </summary>
        public enum EnumEntryMethod
        {
            Unknown = 0,
            Keyed = 1,
            EMV = 5,
            Contactless_EMV = 7,
            Fallback_Swipe = 80,
            Swipe = 90,
            Contactless_MSD = 91,
        }

        /// <summary>
        /// Implicit values from 0 in declaration order, so a new member belongs at the end if
        /// stored numbers must keep their meaning.
        /// </summary>
        public enum EnumHostDecision
        {
            HostAuthorized,
            HostDeclined,
            FailedToConnect,
            StandinProcessing,
        }

        public enum EnumPinCapability
        {
            Unspecified,
            PinCapable,
            NotPinCapable,
        }
    }
}
