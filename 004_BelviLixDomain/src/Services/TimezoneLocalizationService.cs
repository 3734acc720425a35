/*
 * Converts DateTime values in either direction between the timezone given by GetDefaultTimezone,
 * used for API values, and the user's persisted timezone. Both zones are resolved by id on every
 * call. The persisted id is read synchronously by blocking on the service task.
 */
using AutoMapper;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Storage;
using System;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public class TimezoneLocalizationService : ITimezoneLocalizationService
    {
        private readonly ITimezoneService timezoneService;

        public TimezoneLocalizationService(
            ITimezoneService timezoneService)
        {
            this.timezoneService = timezoneService;
        }

        public DateTime ConvertApiDatetimeToUserTimezone(DateTime d)
        {
            // Marking the value Unspecified lets ConvertTime treat it as a time in the source
            // zone; a Utc or Local Kind that did not match the source zone would make ConvertTime
            // throw.
            var apiUtcDateTime = DateTime.SpecifyKind(d, DateTimeKind.Unspecified);

            var userSelectedTimeZone = TimeZoneInfo.FindSystemTimeZoneById(Task.Run(() => timezoneService.GetPersistedUserTimezone()).Result);
            var defaultSystemTimeZone = TimeZoneInfo.FindSystemTimeZoneById(timezoneService.GetDefaultTimezone());

            var convertedAmericaDatetime =
                TimeZoneInfo
                .ConvertTime(apiUtcDateTime, defaultSystemTimeZone, userSelectedTimeZone);

            return convertedAmericaDatetime;
        }

        public DateTime ConvertUserTimezoneDatetimeToApi(DateTime d)
        {
            var userSelectedTimeZoneDate = DateTime.SpecifyKind(d, DateTimeKind.Unspecified);

            var userSelectedTimeZone = TimeZoneInfo.FindSystemTimeZoneById(Task.Run(() => timezoneService.GetPersistedUserTimezone()).Result);
            var defaultSystemTimeZone = TimeZoneInfo.FindSystemTimeZoneById(timezoneService.GetDefaultTimezone());

            var convertedAmericaDatetime =
                TimeZoneInfo
                .ConvertTime(userSelectedTimeZoneDate, userSelectedTimeZone, defaultSystemTimeZone);

            return convertedAmericaDatetime;
        }
    }
}
