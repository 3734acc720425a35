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
    /// The recurring settings screen's saves through SettingService against the settings store of
    /// the server stand-in (LoadRecord/UpdateRecord), read back.
    /// </summary>
    [Collection(History.GatewayState.Name)]
    public class SettingsStoreTests
    {
        private static SettingService CreateService()
        {
            var server = ServerStandIn.Url;
            SDKConfiguration.Instance.SetPrincipal("seedkey_1");
            var storage = new StorageService();
            var users = new UserService(storage);
            users.PersistUserEmail("merchant@belvilix.test").Wait();
            var principals = new PrincipalService(storage, null);
            var timezones = new TimezoneService(storage, new LookupService(), principals);
            return new SettingService(users, new GalnelorService(new HttpService(), new AppLogger()), timezones, principals, null);
        }

        [Fact]
        public void RecurringRetrySettingsSavedAreReadBack()
        {
            var (auth, users) = Account.AccountFlowTests.CreateService();
            users.PersistUserEmail("merchant@belvilix.test").Wait();
            Assert.Equal(LoginResult.Success, auth.LoginAsync("merchant@belvilix.test", "Passw0rd!", true).Result.Result);
            var settings = CreateService();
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
    }
}
