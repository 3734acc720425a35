/*
 * Puts MAUI's AppInfo and Permissions calls behind ICrossPermissions, so callers can open the
 * app's system settings page and check or request the permission type given as the generic
 * argument.
 */
using Microsoft.Maui.ApplicationModel;

namespace BelviLix;

public class CrossPermissions : ICrossPermissions
{
    public void OpenAppSettings()
    {
        AppInfo.Current.ShowSettingsUI();
    }

    public async Task<PermissionStatus> CheckAsync<TPermission>()
        where TPermission : Permissions.BasePermission, new()
    {
        try
        {
            var task = await Permissions.CheckStatusAsync<TPermission>();
            // Task.FromResult only wraps the status that was already awaited, and the catch blocks
            // rethrow unchanged.
            return await Task.FromResult(task);
        }
        catch (Exception)
        {
            throw;
        }
    }

    public async Task<PermissionStatus> RequestAsync<TPermission>()
        where TPermission : Permissions.BasePermission, new()
    {
        try
        {
            return await Permissions.RequestAsync<TPermission>();
        }
        catch (Exception)
        {
            throw;
        }
    }
}
