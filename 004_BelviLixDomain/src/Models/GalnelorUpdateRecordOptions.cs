/*
 * Builds the key objects and update payloads for the settings records that are sent through the
 * Galnelor client. Each setting type has a pair of classes. One is a key-only RecordOptions class
 * derived from GalnelorRecordBaseOptions. The other is an UpdateRecordOptions class that carries
 * typed Data. The base class builds the primary key from the prefix and the localized SettingType,
 * so every concrete class must override SettingType. An update object becomes a DTO that holds
 * either attribute names to remove or a data dictionary, chosen by isRemove, and
 * GetRecordBaseOptions maps it to the key-only class for the same type and prefix.
 */
using System;
using System.Collections.Generic;
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Domain.Models;
using BelviLix.Data;
using BelviLix.Domain.Services;

namespace BelviLix.Domain.Models
{
    /// <summary>
	/// Base class for GalnelorUpdateRecord
	/// Inherited classed need Data property to identify type of data to send
	/// </summary>
	public class GalnelorUpdateRecordOptions : IGalnelorUpdateRecordOptions, IGalnelorRecordBaseOption
    {
        public int Revision { get; set; }

        /// <summary>
        /// Set once in the constructor and may be null, empty or whitespace; GetPrimaryKey then
        /// leaves out both the prefix and its underscore separator.
        /// </summary>
        public string PrimaryKeyPrefix { get; }

        /// <summary>
        /// The base getter throws, and each shown subclass overrides it. On an instance that does
        /// not override it, GetPrimaryKey, GetRecordBaseOptions and both conversions to a DTO all
        /// fail when they read this property.
        /// </summary>
        public virtual SettingType SettingType
        {
            get { throw new NotImplementedException("must need set Setting type"); }
        }

        public GalnelorUpdateRecordOptions(string primaryKeyPrefix)
        {
            PrimaryKeyPrefix = primaryKeyPrefix;
        }

        /// <summary>
        /// Galnelor specific wrapper that is used to return the need data to Galnelor http client
        /// </summary>
        /// <returns>Converted DTO option of GalnelorUpdateRecordOptions</returns>
        public GalnelorBaseRecordOptionsDto ConvertToGalnelorBaseRecordOptionsDto()
        {
            // Key-only DTO: it carries just the computed primary key, with neither data nor a list
            // of attributes to remove.
            return new GalnelorBaseRecordOptionsDto(GetPrimaryKey());
        }

        /// <summary>
        /// Galnelor specific wrapper that is used to return the need data to Galnelor http client
        /// </summary>
        /// <param name="isRemove">Flag that indicate need get attriburtes to remove or need to get optios data to save</param>
        /// <returns>GalnelorBaseUpdateRecordOptionsDto</returns>
        public virtual GalnelorBaseUpdateRecordOptionsDto ConvertToGalnelorBaseUpdateRecordOptionsDto(bool isRemove)
        {
            // Only a subclass that knows its Data type can build the payload, so each typed update
            // class below overrides this with its own remove-or-save logic.
            throw new NotImplementedException();
        }

        public virtual string[] GetAttributesToRemove()
        {
            // Overridden by each typed update class, which decides from its own Data fields which
            // attribute names a remove request lists.
            throw new NotImplementedException();
        }

        public string GetPrimaryKey()
        {
            // Example: prefix "m1" gives "m1_" followed by the localized SettingType text. A blank
            // prefix gives the localized text alone, so records that share a setting type differ
            // only through the prefix.
            var result = "";
            if (!string.IsNullOrWhiteSpace(PrimaryKeyPrefix))
            {
                result = $"{PrimaryKeyPrefix }_";
            }

            // Reads the virtual SettingType, so the key depends on the runtime subclass and throws
            // on an instance that does not override it.
            result += SettingTypeLocalization.GetLocalization(SettingType);

            return result;
        }

        public GalnelorRecordBaseOptions GetRecordBaseOptions()
        {
            // Picks the key-only options class for this object's setting type and passes the same
            // prefix on. The key-only object therefore addresses the same record key as this
            // update object.
            switch (SettingType)
            {
                case SettingType.UserSettings:
                    return new GalnelorUserSettingsRecordOptions(PrimaryKeyPrefix);
                case SettingType.DashboardSettings:
                    return new GalnelorDashboardSettingsRecordOptions(PrimaryKeyPrefix);
                case SettingType.Notifications:
                    return new GalnelorNotificationRecordOptions(PrimaryKeyPrefix);
                case SettingType.PaymentSiteSettings:
                    return new GalnelorPaymentSiteSettingsRecordOptions(PrimaryKeyPrefix);
                case SettingType.SendPaymentRequestManagement:
                    return new GalnelorSendPaymentRequestManagementRecordOptions(PrimaryKeyPrefix);
                case SettingType.PortalFlags:
                    return new GalnelorPortalFlagsRecordOptions(PrimaryKeyPrefix);
                case SettingType.RecurringSchedules:
                    return new GalnelorRecurringSchedulesRecordOptions(PrimaryKeyPrefix);
                case SettingType.MFASettings:
                    return new GalnelorMFASettingsRecordOptions(PrimaryKeyPrefix);
                case SettingType.ConvenienceFees:
                    return new GalnelorConvenienceFeesRecordOptions(PrimaryKeyPrefix);
                case SettingType.SalesTax:
                    return new GalnelorSalesTaxRecordOptions(PrimaryKeyPrefix);
                // Types not listed here reach this throw. Any new setting type must be added as a case.
                default:
                    throw new System.InvalidOperationException($"Must need register setting type {SettingType} in GetREcordBaseOptions");
            }
        }
    }

    /// <summary>
    /// Generic class to be used with GalnelorUpdateRecordable
    /// </summary>
    /// <typeparam name="T">Type of specialized data</typeparam>
    public class GalnelorUpdateRecordOptions<T> : GalnelorUpdateRecordOptions
    {
        /// <summary>
        /// Data starts as default(T), which is null for the record data classes used below. It has
        /// to be assigned before any subclass builds attributes or a DTO from it.
        /// </summary>
        public GalnelorUpdateRecordOptions(string primaryKeyPrefix) : base(primaryKeyPrefix)
        {
        }

        /// <summary>
        /// Specifc Record Data
        /// </summary>
        public T Data { get; set; }
    }

    /// <summary>
    /// Galnelor specific key to be passed in update http wrapper
    /// </summary>
    public class GalnelorUserSettingsRecordOptions : GalnelorRecordBaseOptions
    {
        /// <summary>
        /// Same SettingType as GalnelorUserSettingsUpdateRecordOptions, so for one prefix both
        /// classes produce the same primary key.
        /// </summary>
        public override SettingType SettingType => SettingType.UserSettings;

        //we add primaryKeyPrefix here so that we can easy get different primary key that has the
        //same UserSettings setting type!
        public GalnelorUserSettingsRecordOptions(string userEmail) : base(userEmail)
        {
        }
    }

    /// <summary>
    /// GetAttributesToRemove and ConvertToGalnelorBaseUpdateRecordOptionsDto read Data, so Data must
    /// be set before either is called, or they throw NullReferenceException.
    /// </summary>
    public class GalnelorUserSettingsUpdateRecordOptions : GalnelorUpdateRecordOptions<GalnelorUserSettingRecordData>
    {
        public override SettingType SettingType => SettingType.UserSettings;

        /// <summary>
        /// The userEmail argument becomes PrimaryKeyPrefix, which places it in front of the setting
        /// type in the primary key.
        /// </summary>
        public GalnelorUserSettingsUpdateRecordOptions(string userEmail) : base(userEmail)
        {
        }

        public override string[] GetAttributesToRemove()
        {
            // String fields are listed when they are non-blank and bool flags when they are false,
            // while initial_page is listed on every call.
            var attributesToRemove = new List<string>();
            if (!string.IsNullOrWhiteSpace(Data.Timezone))
            {
                // Added as written; every other name in this method is lower-cased first.
                attributesToRemove.Add("Timezone");
            }
            if (!string.IsNullOrWhiteSpace(Data.DefaultTransactionType))
            {
                // Lower-casing turns the name into default_txn_type_on_new_txn, which is the form
                // that is sent.
                attributesToRemove.Add("Default_txn_type_on_new_txn".ToLowerInvariant());
            }
            if (!Data.DisplayOpenBatchesByDefault)
            {
                attributesToRemove.Add("Display_open_batches_by_default".ToLowerInvariant());
            }
            // Listed whatever Data holds, so a remove request for user settings always includes
            // initial_page.
            attributesToRemove.Add("Initial_page".ToLowerInvariant());
            // Example: HideSkipSabbath false and SendReceiptByDefault true add hide_skip_sabbath
            // but not send_receipt_by_default.
            if (!Data.HideSkipSabbath)
            {
                attributesToRemove.Add("Hide_skip_sabbath".ToLowerInvariant());
            }
            if (!Data.SendReceiptByDefault)
            {
                attributesToRemove.Add("Send_receipt_by_default".ToLowerInvariant());
            }
            return attributesToRemove.ToArray();
        }

        public override GalnelorBaseUpdateRecordOptionsDto ConvertToGalnelorBaseUpdateRecordOptionsDto(bool isRemove)
        {
            // The primary key is rebuilt on each call from the prefix and SettingType.
            var optionsDto = new GalnelorBaseUpdateRecordOptionsDto(GetPrimaryKey());
            // With isRemove true only AttributesToRemove is filled, and with false only Data is
            // filled, so one DTO never carries both.
            if (isRemove)
            {
                optionsDto.AttributesToRemove = GetAttributesToRemove();
            }
            else
            {
                optionsDto.Data = Data.ConvertDataToDictionary();
            }
            return optionsDto;
        }
    }

    /// <summary>
    /// Key-only options for payment site settings; the merchantId argument becomes the key prefix.
    /// </summary>
    public class GalnelorPaymentSiteSettingsRecordOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.PaymentSiteSettings;

        public GalnelorPaymentSiteSettingsRecordOptions(string merchantId) : base(merchantId)
        {
        }
    }

    public class GalnelorPaymentSiteSettingsUpdateRecordOptions : GalnelorUpdateRecordOptions<GalnelorPaymentSiteSettingRecordData>
    {
        public override SettingType SettingType => SettingType.PaymentSiteSettings;

        public GalnelorPaymentSiteSettingsUpdateRecordOptions(string merchantId) : base(merchantId)
        {
        }

        public override string[] GetAttributesToRemove()
        {
            // Each of the two names is listed only when its string value is non-blank. When both
            // values are blank the result is an empty array.
            var attributesToRemove = new List<string>(); 

            if (!string.IsNullOrWhiteSpace(Data.Name))
            {
                attributesToRemove.Add("Name".ToLowerInvariant());
            }

            if (!string.IsNullOrWhiteSpace(Data.PreviouslyGeneratedLink))
            {
                attributesToRemove.Add("Previously_generated_link".ToLowerInvariant());
            }

            return attributesToRemove.ToArray();
        }

        public override GalnelorBaseUpdateRecordOptionsDto ConvertToGalnelorBaseUpdateRecordOptionsDto(bool isRemove)
        {
            // Same split as the other update classes: a list of names for a remove request,
            // otherwise the dictionary built from Data.
            var optionsDto = new GalnelorBaseUpdateRecordOptionsDto(GetPrimaryKey());
            if (isRemove)
            {
                optionsDto.AttributesToRemove = GetAttributesToRemove();
            }
            else
            {
                optionsDto.Data = Data.ConvertDataToDictionary();
            }
            return optionsDto;
        }
    }

    /// <summary>
    /// Key-only options for payment request management, keyed by the merchantId prefix.
    /// </summary>
    public class GalnelorSendPaymentRequestManagementRecordOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.SendPaymentRequestManagement;

        public GalnelorSendPaymentRequestManagementRecordOptions(string merchantId) : base(merchantId)
        {
        }
    }

    public class GalnelorSendPaymentRequestManagementUpdateRecordOptions : GalnelorUpdateRecordOptions<GalnelorSendPaymentRequestManagementRecordData>
    {
        public override SettingType SettingType => SettingType.SendPaymentRequestManagement;

        public GalnelorSendPaymentRequestManagementUpdateRecordOptions(string merchantId) : base(merchantId)
        {
        }

        public override string[] GetAttributesToRemove()
        {
            // Content and subject are listed when their strings are non-blank. Example: Content
            // "Hi" and Subject "" give ["content"].
            var attributesToRemove = new List<string>();

            if (!string.IsNullOrWhiteSpace(Data.Content))
            {
                attributesToRemove.Add("Content".ToLowerInvariant());
            }

            if (!string.IsNullOrWhiteSpace(Data.Subject))
            {
                attributesToRemove.Add("Subject".ToLowerInvariant());
            }

            return attributesToRemove.ToArray();
        }

        public override GalnelorBaseUpdateRecordOptionsDto ConvertToGalnelorBaseUpdateRecordOptionsDto(bool isRemove)
        {
            // Builds the primary key, then fills either the remove list or the data dictionary,
            // depending on isRemove.
            var optionsDto = new GalnelorBaseUpdateRecordOptionsDto(GetPrimaryKey());
            if (isRemove)
            {
                optionsDto.AttributesToRemove = GetAttributesToRemove();
            }
            else
            {
                optionsDto.Data = Data.ConvertDataToDictionary();
            }
            return optionsDto;
        }
    }

    /// <summary>
    /// Key-only options for dashboard settings, using the userEmail argument as the prefix.
    /// </summary>
    public class GalnelorDashboardSettingsRecordOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.DashboardSettings;

        public GalnelorDashboardSettingsRecordOptions(string userEmail) : base(userEmail)
        {
        }
    }

    public class GalnelorDashboardSettingsUpdateRecordOptions : GalnelorUpdateRecordOptions<GalnelorDashboardSettingRecordData>
    {
        public override SettingType SettingType => SettingType.DashboardSettings;

        public GalnelorDashboardSettingsUpdateRecordOptions(string userEmail) : base(userEmail)
        {
        }

        public override string[] GetAttributesToRemove()
        {
            // The result holds either nothing or the single entry "date".
            var attributesToRemove = new List<string>();

            // Date is listed for removal unless it is HistoryDate.Unknown.
            if (Data.Date != HistoryDate.Unknown)
            {
                attributesToRemove.Add("Date".ToLowerInvariant());
            }

            return attributesToRemove.ToArray();
        }

        public override GalnelorBaseUpdateRecordOptionsDto ConvertToGalnelorBaseUpdateRecordOptionsDto(bool isRemove)
        {
            // A remove request lists only the date attribute, and a save request sends the full
            // dictionary from Data.
            var optionsDto = new GalnelorBaseUpdateRecordOptionsDto(GetPrimaryKey());
            if (isRemove)
            {
                optionsDto.AttributesToRemove = GetAttributesToRemove();
            }
            else
            {
                optionsDto.Data = Data.ConvertDataToDictionary();
            }
            return optionsDto;
        }
    }

    /// <summary>
    /// Key-only options for notification settings, using the userEmail argument as the prefix.
    /// </summary>
    public class GalnelorNotificationRecordOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.Notifications;
        public GalnelorNotificationRecordOptions(string userEmail) : base(userEmail)
        {
        }
    }

    public class GalnelorNotificationsUpdateRecordOptions : GalnelorUpdateRecordOptions<GalnelorNotificationsRecordData>
    {
        public override SettingType SettingType => SettingType.Notifications;

        public GalnelorNotificationsUpdateRecordOptions(string userEmail) : base(userEmail)
        {
        }

        public override string[] GetAttributesToRemove()
        {
            // Each of the three flags is listed when it is false. Example: Covid19 true,
            // PhonePayFree false and AccountUpdater false give ["phone_pay_free",
            // "account_updater"].
            var attributesToRemove = new List<string>();
            if (!Data.Covid19)
            {
                attributesToRemove.Add("covid_19".ToLowerInvariant());
            }

            if (!Data.PhonePayFree)
            {
                attributesToRemove.Add("phone_pay_free".ToLowerInvariant());
            }

            if (!Data.AccountUpdater)
            {
                attributesToRemove.Add("account_updater".ToLowerInvariant());
            }

            return attributesToRemove.ToArray();
        }

        public override GalnelorBaseUpdateRecordOptionsDto ConvertToGalnelorBaseUpdateRecordOptionsDto(bool isRemove)
        {
            // Data has to be set before this call, because both branches read it.
            var optionsDto = new GalnelorBaseUpdateRecordOptionsDto(GetPrimaryKey());
            if (isRemove)
            {
                optionsDto.AttributesToRemove = GetAttributesToRemove();
            }
            else
            {
                optionsDto.Data = Data.ConvertDataToDictionary();
            }
            return optionsDto;
        }
    }

    /// <summary>
    /// Key-only options for portal flags, keyed by the merchantId prefix.
    /// </summary>
    public class GalnelorPortalFlagsRecordOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.PortalFlags;

        public GalnelorPortalFlagsRecordOptions(string merchantId) : base(merchantId)
        {
        }
    }

    public class GalnelorPortalFlagsUpdateRecordOptions : GalnelorUpdateRecordOptions<GalnelorPortalFlagsRecordData>
    {
        public override SettingType SettingType => SettingType.PortalFlags;

        public GalnelorPortalFlagsUpdateRecordOptions(string merchantId) : base(merchantId)
        {
        }

        public override string[] GetAttributesToRemove()
        {
            // Five bool flags, each listed when it is false, so all flags true gives an empty
            // array. ToLower here uses the current culture's casing rules.
            var attributesToRemove = new List<string>();

            if (!Data.SendCopy)
            {
                attributesToRemove.Add("Send_copy".ToLower());
            }

            if (!Data.SendReceipt)
            {
                attributesToRemove.Add("Send_receipt".ToLower());
            }

            if (!Data.AllowDuplicate)
            {
                attributesToRemove.Add("Allow_duplicate".ToLower());
            }

            if (!Data.DisplaySplitPayColumns)
            {
                attributesToRemove.Add("Display_split_pay_columns".ToLower());
            }

            if (!Data.AllowAdjustAmount)
            {
                attributesToRemove.Add("Allow_adjust_amount".ToLower());
            }

            return attributesToRemove.ToArray();
        }

        public override GalnelorBaseUpdateRecordOptionsDto ConvertToGalnelorBaseUpdateRecordOptionsDto(bool isRemove)
        {
            // Same remove-or-save split as the other update classes, keyed by the portal flags
            // primary key.
            var optionsDto = new GalnelorBaseUpdateRecordOptionsDto(GetPrimaryKey());
            if (isRemove)
            {
                optionsDto.AttributesToRemove = GetAttributesToRemove();
            }
            else
            {
                optionsDto.Data = Data.ConvertDataToDictionary();
            }
            return optionsDto;
        }
    }

    /// <summary>
    /// Key-only options for recurring schedules, keyed by the merchantId prefix.
    /// </summary>
    public class GalnelorRecurringSchedulesRecordOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.RecurringSchedules;

        public GalnelorRecurringSchedulesRecordOptions(string merchantId) : base(merchantId)
        {
        }
    }

    public class GalnelorRecurringSchedulesUpdateRecordOptions : GalnelorUpdateRecordOptions<GalnelorRecurringSchedulesRecordData>
    {
        public override SettingType SettingType => SettingType.RecurringSchedules;

        public GalnelorRecurringSchedulesUpdateRecordOptions(string merchantId) : base(merchantId)
        {
        }

        public override string[] GetAttributesToRemove()
        {
            // The two bool flags are listed when they are false, and the three retry settings
            // below are listed unconditionally.
            var attributesToRemove = new List<string>();

            if (!Data.SetNewCardAsDefault)
            {
                attributesToRemove.Add("Set_new_card_as_default".ToLower());
            }

            if (!Data.AllowInitialTransactionToDecline)
            {
                attributesToRemove.Add("Allow_initial_transaction_to_decline".ToLower());
            }

            // These three retry attributes are listed whatever Data holds, so a remove request
            // always drops them. Example: both flags true still gives a three-entry array.
            attributesToRemove.Add("Days_between_retries".ToLower());
            attributesToRemove.Add("Failed_transaction_retry_times".ToLower());
            attributesToRemove.Add("After_max_retries_action".ToLower());

            return attributesToRemove.ToArray();
        }

        public override GalnelorBaseUpdateRecordOptionsDto ConvertToGalnelorBaseUpdateRecordOptionsDto(bool isRemove)
        {
            // Builds the recurring schedules DTO, with either the names to remove or the data
            // dictionary.
            var optionsDto = new GalnelorBaseUpdateRecordOptionsDto(GetPrimaryKey());
            if (isRemove)
            {
                optionsDto.AttributesToRemove = GetAttributesToRemove();
            }
            else
            {
                optionsDto.Data = Data.ConvertDataToDictionary();
            }
            return optionsDto;
        }
    }

    /// <summary>
    /// Key-only options for MFA settings, using the userEmail argument as the prefix.
    /// </summary>
    public class GalnelorMFASettingsRecordOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.MFASettings;

        public GalnelorMFASettingsRecordOptions(string userEmail) : base(userEmail)
        {
        }
    }

    public class GalnelorMFASettingsUpdateRecordOptions : GalnelorUpdateRecordOptions<GalnelorMFASettingsRecordData>
    {
        public override SettingType SettingType => SettingType.MFASettings;

        public GalnelorMFASettingsUpdateRecordOptions(string userEmail) : base(userEmail)
        {
        }

        public override string[] GetAttributesToRemove()
        {
            // Each of the two flags is listed when it is false. Example: EnableSoftwareMfa true
            // and PhoneNumberVerified false give ["phone_number_verified"].
            var attributesToRemove = new List<string>();

            if (!Data.EnableSoftwareMfa)
            {
                attributesToRemove.Add("Enable_software_mfa".ToLower());
            }
            if (!Data.PhoneNumberVerified)
            {
                attributesToRemove.Add("Phone_number_verified".ToLower());
            }

            return attributesToRemove.ToArray();
        }

        public override GalnelorBaseUpdateRecordOptionsDto ConvertToGalnelorBaseUpdateRecordOptionsDto(bool isRemove)
        {
            // Remove or save for MFA settings, selected by isRemove.
            var optionsDto = new GalnelorBaseUpdateRecordOptionsDto(GetPrimaryKey());
            if (isRemove)
            {
                optionsDto.AttributesToRemove = GetAttributesToRemove();
            }
            else
            {
                optionsDto.Data = Data.ConvertDataToDictionary();
            }
            return optionsDto;
        }
    }

    /// <summary>
    /// Returned by GetRecordBaseOptions for this setting type.
    /// </summary>
    public class GalnelorConvenienceFeesRecordOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.ConvenienceFees;

        /// <summary>
        /// The merchantId argument becomes the prefix of the primary key.
        /// </summary>
        public GalnelorConvenienceFeesRecordOptions(string merchantId) : base(merchantId)
        {
        }
    }

    public class GalnelorConvenienceFeesUpdateRecordOptions : GalnelorUpdateRecordOptions<GalnelorConvenienceFeesRecordData>
    {
        public override SettingType SettingType => SettingType.ConvenienceFees;

        public GalnelorConvenienceFeesUpdateRecordOptions(string merchantId) : base(merchantId)
        {
        }

        public override string[] GetAttributesToRemove()
        {
            // Amounts are listed when zero or negative, fee types when Unknown, flags when false
            // and the two custom keys when non-blank. Example: AchFlatAmount 0 adds
            // ach_flat_amount, while CcFlatAmount 2.5 adds nothing for cc_flat_amount.
            var attributesToRemove = new List<string>();

            if (Data.AchFlatAmount <= 0)
            {
                attributesToRemove.Add("Ach_flat_amount".ToLower());
            }

            if (Data.AchPercentageAmount <= 0)
            {
                attributesToRemove.Add("Ach_percentage_amount".ToLower());
            }

            if (Data.AchType == ConvenienceFeeType.Unknown)
            {
                attributesToRemove.Add("Ach_type".ToLower());
            }

            if (!Data.AllowExclude)
            {
                attributesToRemove.Add("Allow_exclude".ToLower());
            }

            if (!Data.ApplyToReccuringSchedule)
            {
                attributesToRemove.Add("Apply_to_reccuring_schedule".ToLower());
            }

            if (Data.CcFlatAmount <= 0)
            {
                attributesToRemove.Add("Cc_flat_amount".ToLower());
            }

            if (Data.CcPercentageAmount <= 0)
            {
                attributesToRemove.Add("Cc_percentage_amount".ToLower());
            }

            if (Data.CcType == ConvenienceFeeType.Unknown)
            {
                attributesToRemove.Add("Cc_type".ToLower());
            }

            // Unlike the numeric and flag checks above, this string is listed when it has a value.
            if (!string.IsNullOrWhiteSpace(Data.ConvenienceCustomKey))
            {
                attributesToRemove.Add("Convenience_custom_key".ToLower());
            }

            if (!Data.EnableConvenienceFee)
            {
                attributesToRemove.Add("Enable_convenience_fee".ToLower());
            }

            if (!string.IsNullOrWhiteSpace(Data.OriginalCustomKey))
            {
                attributesToRemove.Add("Original_custom_key".ToLower());
            }

            if (!Data.ConvenienceBeforeSales)
            {
                attributesToRemove.Add("Convenience_before_sales".ToLower());
            }

            return attributesToRemove.ToArray();
        }

        public override GalnelorBaseUpdateRecordOptionsDto ConvertToGalnelorBaseUpdateRecordOptionsDto(bool isRemove)
        {
            // Remove or save for convenience fees; with isRemove false the whole dictionary from
            // Data is sent.
            var optionsDto = new GalnelorBaseUpdateRecordOptionsDto(GetPrimaryKey());
            if (isRemove)
            {
                optionsDto.AttributesToRemove = GetAttributesToRemove();
            }
            else
            {
                optionsDto.Data = Data.ConvertDataToDictionary();
            }
            return optionsDto;
        }
    }

    /// <summary>
    /// Key-only options for sales tax, keyed by the merchantId prefix.
    /// </summary>
    public class GalnelorSalesTaxRecordOptions : GalnelorRecordBaseOptions
    {
        public override SettingType SettingType => SettingType.SalesTax;

        public GalnelorSalesTaxRecordOptions(string merchantId) : base(merchantId)
        {
        }
    }

    public class GalnelorSalesTaxUpdateRecordOptions : GalnelorUpdateRecordOptions<GalnelorSalesTaxRecordData>
    {
        public override SettingType SettingType => SettingType.SalesTax;

        /// <summary>
        /// Whatever is passed here becomes PrimaryKeyPrefix, just as in the other update classes.
        /// </summary>
        public GalnelorSalesTaxUpdateRecordOptions(string userEmail) : base(userEmail)
        {
        }

        public override string[] GetAttributesToRemove()
        {
            // The three flags are listed when they are false, and the percentage when it is zero
            // or below. Example: SalesTaxPercentage 7.5 is kept, while 0 adds
            // sales_tax_percentage.
            var attributesToRemove = new List<string>();

            if (!Data.AllowExclude)
            {
                attributesToRemove.Add("Allow_exclude".ToLower());
            }

            if (!Data.AllowOverride)
            {
                attributesToRemove.Add("Allow_override".ToLower());
            }

            if (!Data.EnableSalesTax)
            {
                attributesToRemove.Add("Enable_sales_tax".ToLower());
            }

            if (Data.SalesTaxPercentage <= 0)
            {
                attributesToRemove.Add("Sales_tax_percentage".ToLower());
            }

            return attributesToRemove.ToArray();
        }

        public override GalnelorBaseUpdateRecordOptionsDto ConvertToGalnelorBaseUpdateRecordOptionsDto(bool isRemove)
        {
            // Builds the sales tax DTO, with either the names to remove or the data dictionary
            // from Data.
            var optionsDto = new GalnelorBaseUpdateRecordOptionsDto(GetPrimaryKey());
            if (isRemove)
            {
                optionsDto.AttributesToRemove = GetAttributesToRemove();
            }
            else
            {
                optionsDto.Data = Data.ConvertDataToDictionary();
            }
            return optionsDto;
        }
    }
}
