using System;
using System.Linq;
using System.Threading;
using BelviLix.Common;
using Xamarin.Forms;

// The tests share one server stand-in, one secure storage file and the app's static state: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BelviLix.Tests.Core
{
    /// <summary>
    /// The servers' stand-in (stubs/Server), started once in this test process on a free
    /// 127.0.0.1 port, with BELVILIX_SERVER pointing the program at it. Call Url before the first
    /// use of ApplicationSettings: its base URLs are read once.
    /// </summary>
    public static class ServerStandIn
    {
        private static readonly Lazy<string> url = new Lazy<string>(() =>
        {
            // What the iOS host does before the program runs: the platform, and the device info
            // that the gateway options read (ApplicationSettings.SdkVersion).
            Forms.Init();
            // The tests' sessions stay out of the secure storage a host run uses.
            Xamarin.Essentials.SecureStorage.FilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "belvilix-tests-" + Guid.NewGuid() + ".json");
            DependencyService.Register<IDeviceInfoProvider, TestDeviceInfo>();
            var app = BelviLix.Server.Program.Start("http://127.0.0.1:0");
            var bound = app.Urls.First().TrimEnd('/') + "/";
            System.Environment.SetEnvironmentVariable("BELVILIX_SERVER", bound);
            return bound;
        }, LazyThreadSafetyMode.ExecutionAndPublication);

        public static string Url => url.Value;
    }

    public class TestDeviceInfo : IDeviceInfoProvider
    {
        public Thickness SafeAreaInsets => new Thickness(0);
        public double NavbarHeight => 44;
        public double StatusBarHeight => 20;
        public string Version => "1.0";
        public string Build => "1";
    }
}
