/*
 * Holds a user's multi-factor settings: a preferred MFAType, whether the phone number is verified,
 * the phone number and a list of MFA types. Only PreferredMFASettings can be read back; the other
 * three properties just store values into their fields.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

using BelviLix.Common;

namespace BelviLix.Domain.Models
{
    public class MFASettings
    {
        MFAType preferredMFASettings;
        bool isPhoneNumberVerified;
        string phoneNumber;
        List<MFAType> userMFASettingList;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MFASettings() { }

        public MFAType PreferredMFASettings { get => preferredMFASettings; [MethodImpl(MethodImplOptions.NoInlining)]set { preferredMFASettings = value; } }

        public bool IsPhoneNumberVerified { [MethodImpl(MethodImplOptions.NoInlining)]set { isPhoneNumberVerified = value; } }

        public string PhoneNumber { [MethodImpl(MethodImplOptions.NoInlining)]set { phoneNumber = value; } }

        /// <summary>
        /// The given list reference is stored as is, so later changes the caller makes to that list
        /// show here too.
        /// </summary>
        public List<MFAType> UserMFASettingList { [MethodImpl(MethodImplOptions.NoInlining)]set { userMFASettingList = value; } }
    }
}
