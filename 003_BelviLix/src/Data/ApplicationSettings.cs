/*
 * Holds the app's service endpoints and fixed settings as static values. The static constructor
 * picks most hosts by the build's release flag and passes them through ServerUrl, so these
 * readonly endpoints are fixed once the class is first used. SoftwareName, SoftwareVersion and
 * ApiVersion read SDKConfiguration.Instance on every access. SdkName and SdkVersion are worked out
 * on first read and cached in private fields. The rest are compile-time constants for date
 * formats, links, default messages and limits.
 */
using BelviLix.Common;
using Xamarin.Forms;

namespace BelviLix.Data
{
    public static class ApplicationSettings
    {
        public static readonly string ApiEndpoint;
        public static readonly string LoginEndpoint;

        public static readonly string GalnelorEndpoint;
        public static readonly string GalnelorMinorVersion;
        public static readonly string GalnelorAuthority;

        public static readonly string RecurringApiEndpoint;

        public static readonly string SettingsTableName;

        public static readonly string PaymentSiteApiEndpoint;

        public static readonly string PrimaryTxnBaseUrl;
        public const string SendSMSForPayment = "sendsms";

        /// <summary>
        /// A release build (Environment.IsRelease) gets the production hosts and settings table;
        /// debug and staging builds get the development ones, named with the "dev" prefix.
        /// </summary>
        static ApplicationSettings()
        {
            // Plain Environment here resolves to BelviLix.Environment, not System.Environment. The
            // prefix is empty in release builds and "dev" otherwise, so every host and the
            // settings table name built with it change together.
            var dev = Environment.IsRelease ? "" : "dev";
            // ApiEndpoint and PrimaryTxnBaseUrl take no dev prefix, so they name the same host in
            // all builds. The first ends with a slash and the second does not.
            ApiEndpoint = ServerUrl("https://x1.payments.example/");
            RecurringApiEndpoint = ServerUrl($"https://{dev}api.payments.example/v2");

            LoginEndpoint = ServerUrl($"https://{dev}api.payments.example/sso/oauth/gateway/");
            // A bare host with no scheme, so it is not passed through ServerUrl. The endpoint
            // below wraps it instead.
            GalnelorAuthority = $"{dev}kvaas.payments.example";

            // GalnelorAuthority must be assigned first, because this endpoint is built from it.
            GalnelorEndpoint = ServerUrl($"https://{GalnelorAuthority}/v1/");
            GalnelorMinorVersion = "1.0";
            SettingsTableName = $"{dev}BelvilixPortalSettings";
            PaymentSiteApiEndpoint = ServerUrl($"https://{dev}psm-us-west-2.payments.example/");
            PrimaryTxnBaseUrl = ServerUrl("https://x1.payments.example");
        }

        /// <summary>
        /// With the environment variable BELVILIX_SERVER set (e.g. http://127.0.0.1:5080/), https://HOST/PATH
        /// becomes {BELVILIX_SERVER}HOST/PATH, the server stand-in on this machine; without it the address stays.
        /// </summary>
        public static string ServerUrl(string url)
        {
            var server = System.Environment.GetEnvironmentVariable("BELVILIX_SERVER");
            // Everything after the first "://" is kept, so the path survives. Trimming the
            // server's trailing slash and then adding one makes the variable work with or without
            // it. The lookup runs on each call, but the endpoints above are computed once in the
            // static constructor, so a later change to the variable only affects direct ServerUrl
            // calls.
            return string.IsNullOrEmpty(server) ? url : server.TrimEnd('/') + "/" + url.Substring(url.IndexOf("://") + 3);
        }

        public const string CustomerServiceEmail = @"cs@payments.example";

        /// <summary>
        /// Not cached: each read goes to SDKConfiguration.Instance and reflects its current value.
        /// </summary>
        public static string SoftwareName => SDKConfiguration.Instance.xSoftwareName;

        public static string SoftwareVersion => SDKConfiguration.Instance.xSoftwareVersion;

        private static string _softwareVersion;

        private static string _sdkName;
        private static string _sdkVersion;

        public static string ApiVersion => SDKConfiguration.Instance.xVersion;

        public static string SdkName
        {
            get
            {
                // The first read builds and stores the name. It always starts with a non-empty
                // prefix, so later reads return the stored string.
                if (string.IsNullOrEmpty(_sdkName))
                {
                    _sdkName = "Belvilix Mobile SDK - ";
                    // IsIOSSdk is tested first, so if both SDK flags were compiled in, the name
                    // would end in iOS.
                    if (Environment.IsIOSSdk)
                    {
                        _sdkName += "iOS";
                    }
                    else if (Environment.IsAndroidSdk)
                    {
                        _sdkName += "Android";
                    }
                    else
                    {
                        _sdkName += "Unknown";
                    }
                }
                return _sdkName;
            }
        }

        public static string SdkVersion
        {
            get
            {
                // Resolved through Xamarin.Forms DependencyService on first read, which needs an
                // IDeviceInfoProvider registered by then. A null or whitespace-only result is not
                // kept and is resolved again on the next read.
                if (string.IsNullOrWhiteSpace(_sdkVersion))
                {
                    _sdkVersion = DependencyService.Resolve<IDeviceInfoProvider>().Version;
                }
                return _sdkVersion;
            }
        }

        public const string PaymentSiteURLBase = "https://secure.payments.example/";

        public const string EmailjsEndpoint = "https://api.emailjs.com/api/v1.0/email/send";
        public const string DeepLinkHost = "app.payments.example";
        public const string DeepLinkPath = "/transaction";
        public const string DeepLinkCustomSchema = "dck";
        public const string EmailjsServiceID = "sendgrid";
        public const string EmailjsUserID = "YOUR_EMAILJS_USER_ID";
        public const string AgentSupportEmail = "agentsupport@company.example";
        public const string KeysSettingApiEndpoint = "https://YOUR_API_ID.execute-api.us-west-2.amazonaws.com/Prod/keysettings";
        public const string KeysSettingDataVersion = "v1.0";
        /// <summary>
        /// Request formats are year-first with a 24-hour clock. The response format below is
        /// month-first with a 12-hour clock and AM/PM, the same pattern DateTimeParser uses.
        /// </summary>
        public const string ApiDateFormat = "yyyy-MM-dd";
        public const string ApiDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        public const string ApiResponseDateTimeFormat = "MM/dd/yyyy hh:mm:ss tt";
        public const int MaxApiDays = 90;
        public const string ApiTimezone = "America/New_York";
        public const string DefaultServiceErrorMessage = "An error occurred. Please contact customer support";
        public const string DefaultCanadianTimeZone = "Canada/Central";
        public const string NoInternetConnectionErrorMessage = "An Internet connection is required";
        public const string Covid19NotificationLink = "https://www.payments.example/covid-19/";
        public const string AccountUpdaterNotificationLink = "https://www.payments.example/blog-post/account-updater/";
        public const string ViewOnlyRoleLink = "https://kb.payments.example/api/";
        /// <summary>
        /// Bracketed words such as [company] and [link] are literal text in these templates;
        /// nothing in this class fills them in.
        /// </summary>
        public const string DefaultSendPaymentRequestSubjectText = "A new [invoice] from [company]";
        public const string DefaultSendPaymentRequestContentText = "Dear [name],\n\nThis is a reminder that your[company] payment is due.Click [link] to make your payment.Thank you for your business!\n\nSincerely,\n\n[company] Billing Department";
        public const string TestSendPaymentRequestLink = "https://secure.payments.example/exampleLink";
        public const string RegisterLink = "https://portal.payments.example/register";
        public const string RefreshTokenHasExpiredMessage = "Access Token has expired";
    }
}
