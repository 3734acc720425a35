/*
 * Converts the after-max-retries action between three forms: a display label, and a DTO string in
 * both directions. The two private constants are shared by parsing and MapToDto, so a value
 * written with MapToDto parses back to the same enum member. Localization and MapToDto throw
 * NotSupportedException for an unlisted member.
 */
using System;

namespace BelviLix.Domain.Models
{
    public static class AfterMaxRetriesActionTypeExtension
    {
        private const string DisableDto = "Disable";
        private const string ContinueNextIntervalDto = "ContinueNextInterval";

        public static string Localization(AfterMaxRetriesActionType type)
        {
            switch (type)
            {
                case AfterMaxRetriesActionType.ContinueNextInterval:
                    return "Maintain recurring schedule";
                case AfterMaxRetriesActionType.Disable:
                    return "Disable recurring schedule";
                default:
                    throw new NotSupportedException($"Forgot register {type.GetType()}");
            }
        }

        /// <summary>
        /// The match is exact and case-sensitive, so "disable", null or any other text falls
        /// through to ContinueNextInterval instead of throwing.
        /// </summary>
        public static AfterMaxRetriesActionType ConvertAfterMaxRetriesActionType(this string afterMaxRetriesAction)
        {
            switch (afterMaxRetriesAction)
            {
                case DisableDto:
                    return AfterMaxRetriesActionType.Disable;
                default:
                    return AfterMaxRetriesActionType.ContinueNextInterval;
            }

        }

        internal static string MapToDto(this AfterMaxRetriesActionType afterMaxRetriesAction)
        {

            switch (afterMaxRetriesAction)
            {
                case AfterMaxRetriesActionType.ContinueNextInterval:
                    return ContinueNextIntervalDto;
                case AfterMaxRetriesActionType.Disable:
                    return DisableDto;
            }
            // Reached only for a member not handled by the switch above.
            throw new NotSupportedException($"Unrecognized {afterMaxRetriesAction.GetType()}");
        }
    }
}
