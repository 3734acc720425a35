// Stand-in for Xamarin.Forms.Platform.iOS's Forms.Init: puts a platform-services stand-in into
// Device.PlatformServices (main-thread work runs inline), the phone idiom, and a system resources
// provider into DependencyService, so Xamarin.Forms pages load, bind and navigate off the device.
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static partial class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static void Init()
        {
            if (IsInitialized)
                return;
            Device.PlatformServices = new PlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            SubscribeToAlerts();
            IsInitialized = true;
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public string RuntimePlatform => Device.iOS;

            public void BeginInvokeOnMainThread(Action action) => action();

            public Ticker CreateTicker() => new InlineTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                var bytes = MD5.HashData(Encoding.UTF8.GetBytes(input));
                return Convert.ToHexString(bytes).ToLowerInvariant();
            }

            public Color GetNamedColor(string name) => Color.Default;

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 12;
                    case NamedSize.Large: return 20;
                    default: return 14;
                }
            }

            /// <summary>
            /// Every view measures as zero by zero, unlike the iOS renderers, which measure the
            /// native control.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
                => new SizeRequest(new Size(0, 0));

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
                => new System.Net.Http.HttpClient().GetStreamAsync(uri, cancellationToken);

            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            public void OpenUriAction(Uri uri) => Xamarin.Essentials.Launcher.Opened.Add(uri.ToString());

            public void QuitApplication() { }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                // The callback runs on a thread-pool thread rather than the main thread as on iOS,
                // and repeats until it returns false.
                timer = new Timer(_ => { if (!callback()) timer.Dispose(); }, null, interval, interval);
            }
        }

        class InlineTicker : Ticker
        {
            protected override void DisableTimer() { }
            /// <summary>
            /// Both are empty, so the ticker never fires and animations do not advance.
            /// </summary>
            protected override void EnableTimer() { }
        }
    }
}
