/*
 * Dashboard page that, each time it appears, shows the first child of sections and lets the
 * settings button toggle its visibility.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

namespace BelviLix;
[XamlFilePath("Modules/Dashboard/DashboardPage.xaml")]
public partial class DashboardPage : BindableNavigablePage<DashboardViewModel>
{
    private void SetInitialContent()
    {
        // Yields null when sections is empty or its first child isn't a View.
        contentViewContainer.Content = sections.Children.FirstOrDefault() as View;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        SetInitialContent();
        this.SettingsButton.Tapped += this.ToggleContent;
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Pairs with OnAppearing so handlers don't pile up.
        this.SettingsButton.Tapped -= this.ToggleContent;
    }

    private void ToggleContent()
    {
        contentViewContainer.IsVisible = !contentViewContainer.IsVisible;
    }
}
