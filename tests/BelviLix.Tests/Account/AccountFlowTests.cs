using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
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
    /// The account screens' calls (MFA code at log-in, register and confirm, forgot password)
    /// through AuthenticationService and the Cognito token provider, against the sign-in part of
    /// the server stand-in; codes are read back from the server's sent mail.
    /// </summary>
    [Collection(History.GatewayState.Name)]
    public class AccountFlowTests
    {
        private const string Password = "Passw0rd!";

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

        private static string MailedCode(string email)
        {
            using var client = new HttpClient();
            var mail = JsonNode.Parse(client.GetStringAsync(ServerStandIn.Url + "mail").Result).AsArray();
            return mail.Last(m => (string)m["to"] == email)["code"].ToString();
        }

        private static string NewEmail() => $"user{Guid.NewGuid():N}@belvilix.test";

        [Fact]
        public void RegistrationIsConfirmedOnlyWithTheCodeSentAndAnEmailRegistersOnce()
        {
            var (auth, _) = CreateService();
            var email = NewEmail();

            Assert.True(auth.RegisterAsync(email, Password).Result.IsSuccess);
            var again = auth.RegisterAsync(email, Password).Result;
            Assert.False(again.IsSuccess);
            Assert.False(string.IsNullOrEmpty(again.ErrorMessage));

            Assert.False(auth.ConfirmRegistrationAsync(email, "000000").Result.IsSuccess);
            Assert.True(auth.ConfirmRegistrationAsync(email, MailedCode(email)).Result.IsSuccess);
            Assert.Equal(LoginResult.Success, auth.LoginAsync(email, Password, false).Result.Result);
        }

        [Fact]
        public void ForgottenPasswordIsReplacedOnlyWithTheCodeSent()
        {
            var (auth, _) = CreateService();
            var email = NewEmail();
            auth.RegisterAsync(email, Password).Wait();
            auth.ConfirmRegistrationAsync(email, MailedCode(email)).Wait();

            Assert.True(auth.SendPasswordResetEmailAsync(email).Result.IsSuccess);
            var wrong = auth.ConfirmPasswordReset(email, "N3wPassw0rd!", "000000").Result;
            Assert.False(wrong.IsSuccess);
            Assert.False(string.IsNullOrEmpty(wrong.ErrorMessage));

            Assert.True(auth.ConfirmPasswordReset(email, "N3wPassw0rd!", MailedCode(email)).Result.IsSuccess);
            Assert.Equal(LoginResult.Failed, auth.LoginAsync(email, Password, false).Result.Result);
            Assert.Equal(LoginResult.Success, auth.LoginAsync(email, "N3wPassw0rd!", false).Result.Result);
        }

        [Fact]
        public void SignedInUserSwitchesToItsOtherStoreKeyButNotToAnUnknownOne()
        {
            var (auth, users) = CreateService();
            users.PersistUserEmail("merchant@belvilix.test").Wait();
            Assert.Equal(LoginResult.Success, auth.LoginAsync("merchant@belvilix.test", Password, true).Result.Result);
            var principals = new PrincipalService(new StorageService(), null);
            try
            {
                Assert.Equal(ValidateKeyResultType.SuccessKeyValid, auth.TryValidateKey("seedkey_2").Result.Data);
                Assert.Equal("seedkey_2", principals.GetPrincipalAsync().Result.CurrentKey.Key);
                var stores = principals.GetPrincipalsSimpleAsync().Result.ToList();
                Assert.Equal(new[] { "seedkey_1", "seedkey_2" }, stores.Select(p => p.Key).OrderBy(k => k));
                Assert.Equal("seedkey_2", stores.Single(p => p.Selected).Key);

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

        private class Online : IInternetConnectivityService
        {
            public bool HasInternetConnection => true;
            public event Action OnInternetConnectionChanged { add { } remove { } }
        }
    }
}
