/*
 * Represents a user's app preferences: timezone, first screen, batch and receipt defaults, default
 * transaction type, terms acceptance and e-receipt options. FromDto reads them from the server
 * DTO, GetDefaultData supplies starting values, and ConvertDataToDictionary writes the set ones
 * back under their keys. DefaultCommandType maps between the stored transaction-type string and
 * the command enum, so callers can read and write either form.
 */
using System.Collections.Generic;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Services
{
    public class GalnelorUserSettingRecordData : IDataDictionaryConverter
    {
        /// <summary>
        /// These are the wire strings for DefaultTransactionType. The two gift values use a colon
        /// form that no enum name can match, so they need explicit mapping in both directions.
        /// </summary>
        public const string SaleTransactionSettingType = "sale";
        public const string CreditTransactionSettingType = "credit";
        public const string AuthOnlyTransactionSettingType = "authonly";
        public const string GiftIssueTransactionSettingType = "gift:issue";
        public const string GiftRedeemTransactionSettingType = "gift:redeem";

        public string Timezone { get; set; }
        public FirstScreenType InitialPage { get; set; }
        public bool DisplayOpenBatchesByDefault { get; set; }
        /// <summary>
        /// Stored as the server string; use DefaultCommandType to work with the enum.
        /// </summary>
        public string DefaultTransactionType { get; set; }
        public bool HideSkipSabbath { get; set; }
        public bool SendReceiptByDefault { get; set; }

        /// <summary>
        /// What the e-receipt asks for by default (null: an invoice number), and the label of the
        /// user's own field.
        /// </summary>
        public BarcodeType? eReceiptAllowDefault { get; set; }
        public string eReceiptLabelType { get; set; }

        /// <summary>
        /// When the user accepted the current terms (TermsAndConditionsDto.CurrentKey); null until then.
        /// </summary>
        public string TermsAndConditions { get; set; }

        /// <summary>
        /// Who sees a section of the new-transaction settings: "Show" (everyone), "Authenticate" (admins).
        /// </summary>
        public string IsTransactionTypeVisible { get; set; }
        public string IsReceiptSectionVisible { get; set; }
        public string IsOtherSettingsSectionVisible { get; set; }

        /// <summary>
        /// DefaultTransactionType as the command it names (Ignore when it names none).
        /// </summary>
        public BelviLix.Common.CommandType DefaultCommandType
        {
            get
            {
                // Known strings match exactly and case-sensitively. Anything else, including other
                // casings of those strings, falls to a case-insensitive Enum.TryParse, which also
                // accepts numeric text. Example: "Sale" misses the first case but parses to Sale;
                // "gift:issue" matches GiftIssue; null or an unknown word gives Ignore.
                switch (DefaultTransactionType)
                {
                    case SaleTransactionSettingType: return BelviLix.Common.CommandType.Sale;
                    case CreditTransactionSettingType: return BelviLix.Common.CommandType.Credit;
                    case AuthOnlyTransactionSettingType: return BelviLix.Common.CommandType.AuthOnly;
                    case GiftIssueTransactionSettingType: return BelviLix.Common.CommandType.GiftIssue;
                    case GiftRedeemTransactionSettingType: return BelviLix.Common.CommandType.GiftRedeem;
                    default: return System.Enum.TryParse(DefaultTransactionType, true, out BelviLix.Common.CommandType type) ? type : BelviLix.Common.CommandType.Ignore;
                }
            }
            set
            {
                // Ignore clears the string to null, which ConvertDataToDictionary then omits. Any
                // other member is stored as its lowercased name, which the getter reads back
                // through the case-insensitive parse.
                switch (value)
                {
                    case BelviLix.Common.CommandType.Sale: DefaultTransactionType = SaleTransactionSettingType; break;
                    case BelviLix.Common.CommandType.Credit: DefaultTransactionType = CreditTransactionSettingType; break;
                    case BelviLix.Common.CommandType.AuthOnly: DefaultTransactionType = AuthOnlyTransactionSettingType; break;
                    case BelviLix.Common.CommandType.GiftIssue: DefaultTransactionType = GiftIssueTransactionSettingType; break;
                    case BelviLix.Common.CommandType.GiftRedeem: DefaultTransactionType = GiftRedeemTransactionSettingType; break;
                    case BelviLix.Common.CommandType.Ignore: DefaultTransactionType = null; break;
                    default: DefaultTransactionType = value.ToString().ToLowerInvariant(); break;
                }
            }
        }

        public static GalnelorUserSettingRecordData FromDto(GalnelorUserSettingsRecordDataDto dataDto)
        {
            var settingsData = new GalnelorUserSettingRecordData();
            // A null DTO leaves every field unset: InitialPage at its type's default, booleans
            // false, and strings and eReceiptAllowDefault null.
            if (dataDto != null)
            {
                settingsData.Timezone = dataDto.Timezone;
                settingsData.InitialPage = dataDto.Initial_page.ConvertFirstScreenType();
                settingsData.DisplayOpenBatchesByDefault = dataDto.Display_open_batches_by_default;
                // Copied as is, without checking it against the known strings.
                settingsData.DefaultTransactionType = dataDto.Default_txn_type_on_new_txn;
                settingsData.HideSkipSabbath = dataDto.Hide_skip_sabbath;
                settingsData.SendReceiptByDefault = dataDto.Send_receipt_by_default;
                settingsData.TermsAndConditions = dataDto.TermsAndConditions;
                // Parsed case-insensitively; a null or unmatched string gives null instead of
                // failing.
                settingsData.eReceiptAllowDefault = System.Enum.TryParse(dataDto.Ereceipt_allow_default, true, out BarcodeType eReceiptDefault) ? eReceiptDefault : (BarcodeType?)null;
                settingsData.eReceiptLabelType = dataDto.Ereceipt_label_type;
            }
            return settingsData;
        }

        /// <summary>
        /// HideSkipSabbath starts true, so a default record sends hide_skip_sabbath along with
        /// default_txn_type_on_new_txn "sale" and the Dashboard initial page.
        /// </summary>
        public static GalnelorUserSettingRecordData GetDefaultData()
        {
            return new GalnelorUserSettingRecordData
            {
                DefaultTransactionType = SaleTransactionSettingType,
                DisplayOpenBatchesByDefault = false,
                HideSkipSabbath = true,
                InitialPage = FirstScreenType.Dashboard,
                SendReceiptByDefault = false,
                Timezone = null
            };
        }

        public Dictionary<string, string> ConvertDataToDictionary()
        {
            var values = new Dictionary<string, string>();
            // Each value is written only when it differs from its empty form: non-empty strings,
            // an InitialPage other than None, true booleans and a non-null e-receipt choice.
            if (!string.IsNullOrEmpty(Timezone))
                values.Add(nameof(Timezone).ToLowerInvariant(), Timezone);
            if (InitialPage != FirstScreenType.None)
                values.Add(nameof(GalnelorUserSettingsRecordDataDto.Initial_page).ToLowerInvariant(), InitialPage.ToSettingString());
            if (DisplayOpenBatchesByDefault)
                values.Add(nameof(GalnelorUserSettingsRecordDataDto.Display_open_batches_by_default).ToLowerInvariant(),
                    DisplayOpenBatchesByDefault.ToString().ToLowerInvariant());
            // A whitespace-only transaction type is dropped here, while a whitespace-only Timezone
            // would still be sent.
            if (!string.IsNullOrWhiteSpace(DefaultTransactionType))
                values.Add(nameof(GalnelorUserSettingsRecordDataDto.Default_txn_type_on_new_txn).ToLowerInvariant(), DefaultTransactionType);
            // Booleans are never sent as "false"; an off flag is simply absent.
            if (HideSkipSabbath)
                values.Add(nameof(GalnelorUserSettingsRecordDataDto.Hide_skip_sabbath).ToLowerInvariant(), HideSkipSabbath.ToString().ToLowerInvariant());
            if (SendReceiptByDefault)
                values.Add(nameof(GalnelorUserSettingsRecordDataDto.Send_receipt_by_default).ToLowerInvariant(),
                    SendReceiptByDefault.ToString().ToLowerInvariant());
            // This key is taken from TermsAndConditionsDto.CurrentKey instead of a lowercased
            // property name.
            if (!string.IsNullOrEmpty(TermsAndConditions))
                values.Add(BelviLix.Mobile.Data.TermsAndConditionsDto.CurrentKey, TermsAndConditions);
            // Written as the enum member's name in its own casing, not lowercased like the other
            // values.
            if (eReceiptAllowDefault != null)
                values.Add(nameof(GalnelorUserSettingsRecordDataDto.Ereceipt_allow_default).ToLowerInvariant(), eReceiptAllowDefault.ToString());
            if (!string.IsNullOrEmpty(eReceiptLabelType))
                values.Add(nameof(GalnelorUserSettingsRecordDataDto.Ereceipt_label_type).ToLowerInvariant(), eReceiptLabelType);

            return values;
        }
    }
}
