using System;
using Amazon.CognitoIdentityProvider;
using BelviLix.Data;

namespace BelviLix.Domain.Models
{
    public static class MFATypeExstension
    {
        /// <summary>
        /// Converts MFAType enum to its AWS NET equivalent
        /// </summary>
        /// <param name="type"><see cref="MFAType"/></param>
        /// <returns>MFA Challange response to be used on service call</returns>
        public static ChallengeNameType ConvertTypeToChallangeNameType(this MFAType type)
        {
            switch (type)
            {
                case MFAType.Sms: return ChallengeNameType.SMS_MFA;
                case MFAType.SoftwareToken: return ChallengeNameType.SOFTWARE_TOKEN_MFA;
            }

            // Reached for MFAType.None or any other unmapped value. The Guard call is expected to
            // throw only in debug builds, so release callers get null.
            Guard.ThrowInDebug<NotSupportedException>(true, $"Not supported {nameof(ChallengeNameType)} for {type}");
            return null;
        }
    }
}
