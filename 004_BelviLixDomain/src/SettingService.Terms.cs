/*
 * Holds the updated-terms flag and records terms acceptance inside the user settings before saving
 * them.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Domain.Services;

namespace BelviLix.Domain
{
    public partial class SettingService
    {
        public bool RequireUpdatedTerms { get; set; }

        public void SkipTerms() => RequireUpdatedTerms = false;

        /// <summary>
        /// Saving acceptance leaves RequireUpdatedTerms as it is; only SkipTerms clears it here.
        /// </summary>
        public Task<ServiceResult<GalnelorUserSettingsRecordResponse>> UpsertTermsAndConditions(GalnelorUserSettingRecordData userSettings)
        {
            userSettings.TermsAndConditions = DateTime.UtcNow.ToString("o");
            return SaveUserSettings(userSettings);
        }
    }
}
