/*
 * Converts dates between API time and the user's time zone, in both directions.
 */
using System;

namespace BelviLix.Domain.Services
{
    public interface ITimezoneLocalizationService
    {
        DateTime ConvertApiDatetimeToUserTimezone(DateTime d);

        DateTime ConvertUserTimezoneDatetimeToApi(DateTime d);
    }
}
