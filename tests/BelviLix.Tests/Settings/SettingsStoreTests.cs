using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Storage;
using BelviLix.Tests.Core;
using Xunit;

namespace BelviLix.Tests.Settings
{
    /// <summary>
    /// The display and recurring settings screens' saves through SettingService against the
    /// settings store of the server stand-in (LoadRecord/UpdateRecord), read back as the next
    /// start reads them.
    /// </summary>
    [Collection(History.GatewayState.Name)]
    public class SettingsStoreTests
    {
        private static (SettingService settings, TimezoneService timezones, KeptFirstScreen firstScreen) CreateService()
        {
            var server = ServerStandIn.Url;
            SDKConfiguration.Instance.SetPrincipal("seedkey_1");
            var storage = new StorageService();
            var users = new UserService(storage);
            users.PersistUserEmail("merchant@belvilix.test").Wait();
            var principals = new PrincipalService(storage, null);
            var timezones = new TimezoneService(storage, new LookupService(), principals);
            var firstScreen = new KeptFirstScreen();
            var settings = new SettingService(users, new GalnelorService(new HttpService(), new AppLogger()), timezones, principals, firstScreen);
            return (settings, timezones, firstScreen);
        }

        [Fact]
        public void DisplaySettingsSavedAreReadBackAndKeptForTheNextStart()
        {
            var (settings, timezones, firstScreen) = CreateService();
            var user = settings.LoadUserSettings().Result.Data ?? GalnelorUserSettingRecordData.GetDefaultData();
            user.InitialPage = FirstScreenType.Batches;
            user.Timezone = "America/Chicago";
            Assert.True(settings.SaveUserSettings(user).Result.IsSuccess);
            Assert.True(settings.SaveDashboardSettings(new GalnelorDashboardSettingRecordData { Date = HistoryDate.Last7Days }).Result.IsSuccess);

            var read = settings.LoadUserSettings().Result;
            Assert.True(read.IsSuccess, read.ErrorMessage?.Message);
            Assert.Equal(FirstScreenType.Batches, read.Data.InitialPage);
            Assert.Equal(FirstScreenType.Batches, firstScreen.Kept);
            Assert.Equal("America/Chicago", timezones.GetPersistedUserTimezone().Result);
            Assert.Equal(HistoryDate.Last7Days, settings.LoadDashboardSettings().Result.Data.Date);

            // The merchant's app tests start on the dashboard.
            user.InitialPage = FirstScreenType.Dashboard;
            Assert.True(settings.SaveUserSettings(user).Result.IsSuccess);
        }

        [Fact]
        public void RecurringRetrySettingsSavedAreReadBack()
        {
            var (auth, users) = Account.AccountFlowTests.CreateService();
            users.PersistUserEmail("merchant@belvilix.test").Wait();
            Assert.Equal(LoginResult.Success, auth.LoginAsync("merchant@belvilix.test", "Passw0rd!", true).Result.Result);
            var (settings, _, _) = CreateService();
            var saved = new GalnelorRecurringSchedulesRecordData
            {
                SetNewCardAsDefault = true,
                AllowInitialTransactionToDecline = true,
                FailedTransactionRetryTimes = 6,
                DaysBetweenRetries = 2,
                AfterMaxRetriesAction = AfterMaxRetriesActionType.Disable
            };
            try
            {
                Assert.True(settings.SaveRecurringSchedulesSettings(saved).Result.IsSuccess);

                var read = settings.LoadRecurringSchedulesSettings().Result;
                Assert.True(read.IsSuccess, read.ErrorMessage?.Message);
                Assert.True(read.Data.AllowInitialTransactionToDecline);
                Assert.Equal(6, read.Data.FailedTransactionRetryTimes);
                Assert.Equal(2, read.Data.DaysBetweenRetries);
                Assert.Equal(AfterMaxRetriesActionType.Disable, read.Data.AfterMaxRetriesAction);
            }
            finally
            {
                new PrincipalService(new StorageService(), null).DeletePrincipalAsync().Wait();
            }
        }

        private class KeptFirstScreen : IFirstPageService
        {
            public FirstScreenType Kept { get; private set; }
            public Task<bool> PersistFirstScreen(FirstScreenType firstScreen) { Kept = firstScreen; return Task.FromResult(true); }
            public Task<bool> ClearFirstScreen() { Kept = FirstScreenType.None; return Task.FromResult(true); }
            public FirstScreenType GetFirstScreen() => Kept;
        }
    }
}
