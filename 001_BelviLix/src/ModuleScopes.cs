namespace BelviLix.Mobile.Common.Modules
{
    /// <summary>
    /// Scope tags of the modules that have no Tag constant of their own.
    /// </summary>
    public static class ModuleScopes
    {
        public const string Login = "login";
        public const string Dashboard = "dashboard";
        public const string DeepLinkError = "deep-link-error";
        public const string DeepLinkLogo = "deep-link-logo";
    }
}
