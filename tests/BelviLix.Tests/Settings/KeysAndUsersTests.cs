using System;
using System.Linq;
using BelviLix.Common;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Storage;
using BelviLix.Tests.Core;
using Xunit;

namespace BelviLix.Tests.Settings
{
    /// <summary>
    /// The API keys and users settings' calls through KeySettingService against the key settings
    /// of the server stand-in, for the merchant of seed key 1.
    /// </summary>
    [Collection(History.GatewayState.Name)]
    public class KeysAndUsersTests
    {
        private static KeySettingService CreateService()
        {
            var server = ServerStandIn.Url;
            SDKConfiguration.Instance.SetPrincipal("seedkey_1");
            return new KeySettingService(new HttpService(), new AppLogger(), new PrincipalService(new StorageService(), null));
        }

        [Fact]
        public void CreatedKeyIsListedUntilDeleted()
        {
            var service = CreateService();
            var description = "Key " + Guid.NewGuid().ToString("N");

            var created = service.CreateKey(new KeyDetails { KeyDescription = description, KeyType = KeyType.Standard, Role = RoleType.Standard, WhiteListServerIPs = "10.0.0.1" }).Result;
            Assert.True(created.IsSuccess, created.ErrorMessage?.Message);
            var listed = service.LoadListKeys().Result.Data.Single(k => k.KeyDescription == description);
            Assert.Equal(KeyType.Standard, listed.KeyType);

            Assert.True(service.DeleteKey(listed.Id).Result.IsSuccess);
            Assert.DoesNotContain(service.LoadListKeys().Result.Data, k => k.KeyDescription == description);
        }

        [Fact]
        public void CreatedUserIsListedWithItsRoleUntilDeleted()
        {
            var service = CreateService();
            var email = $"user{Guid.NewGuid():N}@belvilix.test";

            Assert.True(service.CreateUser(new CreateUser(email, RoleType.ViewOnly)).Result.IsSuccess);
            var user = service.LoadListUser().Result.Data.Single(k => k.KeyDescription == email);
            Assert.Equal(RoleType.ViewOnly, user.RoleType);

            Assert.True(service.DeleteKey(user.Id).Result.IsSuccess);
            Assert.DoesNotContain(service.LoadListUser().Result.Data, k => k.KeyDescription == email);
        }
    }
}
