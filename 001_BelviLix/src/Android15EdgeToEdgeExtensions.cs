namespace BelviLix;

public static class Android15EdgeToEdgeExtensions
{
    public static void SetEdgeToEdge(this Page page)
    {
#if ANDROID
        if (!OperatingSystem.IsAndroidVersionAtLeast(35))
            return;

        var insets = Platform.CurrentActivity?.Window?.DecorView?.RootWindowInsets;
        if (insets is null)
            return;

        var density = DeviceDisplay.MainDisplayInfo.Density;
        var bars = insets.GetInsets(Android.Views.WindowInsets.Type.SystemBars());
        page.SetEdgeToEdgeDirectly(new Thickness(bars.Left / density, bars.Top / density, bars.Right / density, bars.Bottom / density));
#endif
    }

    public static void SetEdgeToEdgeDirectly(this Page page, Thickness padding)
    {
        page.Padding = padding;
    }

    public static void SetEdgeToEdgePaddingBottom(this Layout layout)
    {
#if ANDROID
        if (!OperatingSystem.IsAndroidVersionAtLeast(35))
            return;

        var insets = Platform.CurrentActivity?.Window?.DecorView?.RootWindowInsets;
        if (insets is null)
            return;

        var density = DeviceDisplay.MainDisplayInfo.Density;
        var bars = insets.GetInsets(Android.Views.WindowInsets.Type.SystemBars());
        var padding = layout.Padding;
        layout.Padding = new Thickness(padding.Left, padding.Top, padding.Right, bars.Bottom / density);
#endif
    }

    public static void SetEdgeToEdgeMarginBottom(this ContentView layout, double factor = 1d)
    {
#if ANDROID
        if (!OperatingSystem.IsAndroidVersionAtLeast(35))
            return;

        var insets = Platform.CurrentActivity?.Window?.DecorView?.RootWindowInsets;
        if (insets is null)
            return;

        var density = DeviceDisplay.MainDisplayInfo.Density;
        var bars = insets.GetInsets(Android.Views.WindowInsets.Type.SystemBars());
        var margin = layout.Margin;
        layout.Margin = new Thickness(margin.Left, margin.Top, margin.Right, bars.Bottom / density * factor);
#endif
    }

    public static void SetEdgeToEdgeMarginTop(this ContentView layout, double factor = 1d)
    {
#if ANDROID
        if (!OperatingSystem.IsAndroidVersionAtLeast(35))
            return;

        var insets = Platform.CurrentActivity?.Window?.DecorView?.RootWindowInsets;
        if (insets is null)
            return;

        var density = DeviceDisplay.MainDisplayInfo.Density;
        var bars = insets.GetInsets(Android.Views.WindowInsets.Type.SystemBars());
        var margin = layout.Margin;
        layout.Margin = new Thickness(margin.Left, bars.Top / density * factor, margin.Right, margin.Bottom);
#endif
    }

    public static void SetEdgeToEdgeHeightRequest(this VisualElement layout, double factor = 1d)
    {
#if ANDROID
        if (!OperatingSystem.IsAndroidVersionAtLeast(35))
            return;

        var insets = Platform.CurrentActivity?.Window?.DecorView?.RootWindowInsets;
        if (insets is null)
            return;

        var density = DeviceDisplay.MainDisplayInfo.Density;
        var bars = insets.GetInsets(Android.Views.WindowInsets.Type.SystemBars());
        layout.HeightRequest = bars.Bottom / density * factor;
#endif
    }
}
