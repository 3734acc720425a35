/*
 * Records in secure storage that the app shell has appeared; storage failures are silently
 * swallowed.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;

namespace BelviLix;

public class CKAppShell : CKBaseShell
{
    protected override async void OnAppearing()
    {
        try
        {
            await SecureStorage.SetAsync(Static.IS_INSIDE_APP_KEY, "1");
            base.OnAppearing();
        }
        catch { }
    }
}
