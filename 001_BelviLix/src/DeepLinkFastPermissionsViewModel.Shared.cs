namespace BelviLix
{
    /// <summary>
    /// The shared permissions the deep link's flags read through to, and the two checks of
    /// IPermissionViewModel, answered by the same shared permissions.
    /// </summary>
    public partial class DeepLinkFastPermissionsViewModel
    {
        public IPermissionViewModel PermissionsViewModel { get; set; }

        public bool HasAccessTo(PermissionType type) => PermissionsViewModel.HasAccessTo(type);

        public bool IsHigherUserRole() => PermissionsViewModel.IsHigherUserRole();
    }
}
