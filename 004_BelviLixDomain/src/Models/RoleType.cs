namespace BelviLix.Domain.Models
{
    /// <summary>
    /// None comes first, so an unset role reads as None.
    /// </summary>
    public enum RoleType
    {
        None,
        Admin,
        Standard,
        ViewOnly,
        SaveOnly,
        AuthOnly,
        SaleOnly,
        Custom,
        Advanced,
        // a plain user (the SDK's permission set)
        User,
    }
}
