/*
 * Signs a seeded merchant in through a hand-wired AuthenticationService, then checks switching
 * store keys: a key the account owns becomes the current principal, and an unknown key is refused
 * without changing it. CreateService builds the service graph itself, with the storage-backed
 * services sharing one StorageService, plus the Cognito token provider and an always-online
 * connectivity double. The test reads the result through a second PrincipalService over a new
 * StorageService, so it relies on stored principals being visible across StorageService instances.
 * Because of the xUnit collection attribute, it never runs in parallel with other tests in that
 * collection.
 */
using System;
using System.Linq;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Amazon;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Storage;
using BelviLix.Tests.Core;
using Xunit;

namespace BelviLix.Tests.Account
{
    /// <summary>
    /// The store-key switch through AuthenticationService and the Cognito token provider, against
    /// the sign-in part of the server stand-in.
    /// </summary>
    [Collection(History.GatewayState.Name)]
    public class AccountFlowTests
    {
        private const string Password = "Passw0rd!";

        /// <summary>
        /// Returns the UserService as well, because the test has to persist the email on that same
        /// instance before logging in.
        /// </summary>
        internal static (AuthenticationService auth, UserService users) CreateService()
        {
            var server = ServerStandIn.Url;
            var storage = new StorageService();
            var galnelor = new GalnelorService(new HttpService(), new AppLogger());
            var principals = new PrincipalService(storage, galnelor);
            var users = new UserService(storage);
            var timezones = new TimezoneService(storage, new LookupService(), principals);
            var settings = new SettingService(users, galnelor, timezones, principals, null);
            var auth = new AuthenticationService(new PlainTextHttpService(), new HttpService(), principals, new AmazonCognitoTokenProvider(),
                galnelor, timezones, null, settings, users, new AppLogger(), storage, new Online(), new BiometricService(storage));
            return (auth, users);
        }

        [Fact]
        public void SignedInUserSwitchesToItsOtherStoreKeyButNotToAnUnknownOne()
        {
            var (auth, users) = CreateService();
            users.PersistUserEmail("merchant@belvilix.test").Wait();
            Assert.Equal(LoginResult.Success, auth.LoginAsync("merchant@belvilix.test", Password, true).Result.Result);
            // This instance has a fresh StorageService and no Galnelor service; it only reads and
            // deletes the stored principal.
            var principals = new PrincipalService(new StorageService(), null);
            try
            {
                Assert.Equal(ValidateKeyResultType.SuccessKeyValid, auth.TryValidateKey("seedkey_2").Result.Data);
                Assert.Equal("seedkey_2", principals.GetPrincipalAsync().Result.CurrentKey.Key);
                var stores = principals.GetPrincipalsSimpleAsync().Result.ToList();
                // The account holds exactly these two seeded keys, and only the one just validated
                // is marked selected.
                Assert.Equal(new[] { "seedkey_1", "seedkey_2" }, stores.Select(p => p.Key).OrderBy(k => k));
                Assert.Equal("seedkey_2", stores.Single(p => p.Selected).Key);

                // The refused key must leave the stored current key as it was, which is why the
                // same assertion is repeated below.
                var unknown = auth.TryValidateKey("nokey_9").Result;
                Assert.False(unknown.IsSuccess);
                Assert.Equal("seedkey_2", principals.GetPrincipalAsync().Result.CurrentKey.Key);
            }
            finally
            {
                // The tests that sell under the SDK's configured key find no signed-in principal.
                principals.DeletePrincipalAsync().Wait();
            }
        }

        /// <summary>
        /// Always reports a connection, and adding or removing a handler on its event does nothing,
        /// so no connectivity change ever reaches the service.
        /// </summary>
        private class Online : IInternetConnectivityService
        {
            public bool HasInternetConnection => true;
            public event Action OnInternetConnectionChanged { add { } remove { } }
        }
    }
}
