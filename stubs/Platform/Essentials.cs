// Stand-in for Xamarin.Essentials on a device (the served package only throws on net10.0):
// the members the project calls. SecureStorage and Preferences are kept in a JSON file,
// MainThread runs inline, Launcher/Browser record what they open, Clipboard keeps its
// text, permissions are granted and the network is reachable.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        /// <summary>The file that holds the stored values; BELVILIX_SECURE_STORAGE overrides it.</summary>
        public static string FilePath { get; set; } = Environment.GetEnvironmentVariable("BELVILIX_SECURE_STORAGE")
            ?? Path.Combine(Path.GetTempPath(), "belvilix-secure-storage.json");

        static readonly object sync = new object();

        /// <summary>
        /// Values are kept as plain JSON in FilePath, and every call rereads or rewrites the whole
        /// file, unlike Xamarin.Essentials, which keeps them in the iOS Keychain or Android
        /// KeyStore.
        /// </summary>
        internal static Dictionary<string, string> Load()
        {
            return File.Exists(FilePath) && new FileInfo(FilePath).Length > 0
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }

        internal static void Save(Dictionary<string, string> values) => File.WriteAllText(FilePath, JsonSerializer.Serialize(values));

        public static Task<string> GetAsync(string key)
        {
            lock (sync)
                return Task.FromResult(Load().TryGetValue(key, out var value) ? value : null);
        }

        /// <summary>
        /// A null value is stored here, whereas Xamarin.Essentials throws ArgumentNullException for
        /// it.
        /// </summary>
        public static Task SetAsync(string key, string value)
        {
            lock (sync)
            {
                var values = Load();
                values[key] = value;
                Save(values);
            }
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            lock (sync)
            {
                var values = Load();
                var removed = values.Remove(key);
                Save(values);
                return removed;
            }
        }

        public static void RemoveAll()
        {
            lock (sync)
                Save(new Dictionary<string, string>());
        }
    }

    public static class Preferences
    {
        /// <summary>
        /// Preferences share the SecureStorage file under a "preferences." prefix, so
        /// SecureStorage.RemoveAll clears them too; Xamarin.Essentials keeps the two stores apart.
        /// </summary>
        public static void Set(string key, string value) => SecureStorage.SetAsync("preferences." + key, value);

        public static string Get(string key, string defaultValue) => SecureStorage.GetAsync("preferences." + key).Result ?? defaultValue;
    }

    public static class MainThread
    {
        /// <summary>
        /// Always true here, while Xamarin.Essentials checks the calling thread.
        /// </summary>
        public static bool IsMainThread => true;

        public static void BeginInvokeOnMainThread(Action action) => action();

        public static Task InvokeOnMainThreadAsync(Action action)
        {
            action();
            return Task.CompletedTask;
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> action) => action();

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> action) => action();
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string name;

        DevicePlatform(string name) => this.name = name;

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");
        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public bool Equals(DevicePlatform other) => name == other.name;
        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
        public override string ToString() => name ?? string.Empty;
        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// Fixed values: every run looks like one iPhone on iOS 17.0.
        /// </summary>
        public static DevicePlatform Platform => DevicePlatform.iOS;
        public static string Manufacturer => "Apple";
        public static string Model => "iPhone";
        public static Version Version => new Version(17, 0);
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo { get; } = new DisplayInfo(1170, 2532, 3);
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Launcher
    {
        /// <summary>Every URI the program asked to open, in order.</summary>
        public static List<string> Opened { get; } = new List<string>();

        public static Task OpenAsync(string uri)
        {
            Opened.Add(uri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(Uri uri) => OpenAsync(uri.ToString());
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) => Launcher.OpenAsync(uri);

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode) => Launcher.OpenAsync(uri);
    }

    public static class Clipboard
    {
        public static string Text { get; private set; }

        public static Task SetTextAsync(string text)
        {
            Text = text;
            return Task.CompletedTask;
        }
    }

    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }

    public static class Permissions
    {
        public abstract class BasePermission
        {
        }

        public class Camera : BasePermission
        {
        }

        public class LocationWhenInUse : BasePermission
        {
        }

        /// <summary>
        /// Always Granted, with no prompt, unlike the device, where the user may deny.
        /// </summary>
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
            => Task.FromResult(PermissionStatus.Granted);

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
            => Task.FromResult(PermissionStatus.Granted);
    }

    public static class AppInfo
    {
        public static void ShowSettingsUI() { }
    }

    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access) => NetworkAccess = access;

        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        /// <summary>
        /// Always Internet, and ConnectivityChanged is never raised.
        /// </summary>
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> To { get; set; }
    }

    public static class Email
    {
        /// <summary>
        /// Does nothing, unlike Xamarin.Essentials, which opens a mail composer or throws
        /// FeatureNotSupportedException.
        /// </summary>
        public static Task ComposeAsync(EmailMessage message) => Task.CompletedTask;
    }
}
