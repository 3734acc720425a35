using System;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Contain method, that represent enum minimal phone RoleType as string
    /// </summary>
    public static class RoleTypeExstension
    {
        /// <summary>
        /// Gets how DTO represent Standard role type
        /// </summary>
        private const string StandardRoleType = "standard";
        /// <summary>
        /// Gets how DTO represent ViewOnly role type
        /// </summary>
        private const string ViewOnlyRoleType = "viewonly";
        /// <summary>
        /// Gets how DTO represent SaleOnly role type
        /// </summary>
        private const string SaleOnlyRoleType = "saleonly";
        /// <summary>
        /// Gets how DTO represent SaveOnly role type
        /// </summary>
        private const string SaveOnlyRoleType = "saveonly";
        /// <summary>
        /// Gets how DTO represent Admin role type
        /// </summary>
        private const string AdminRoleType = "admin";
        /// <summary>
        /// Gets how DTO represent Custom role type
        /// </summary>
        private const string CustomRoleType = "custom";
        /// <summary>
        /// Gets how DTO represent AuthOnly role type
        /// </summary>
        private const string AuthOnlyRoleType = "authonly";
        /// <summary>
        /// Gets how DTO represent Advanced role type
        /// </summary>
        private const string AdvancedRoleType = "advanced";

        /// <summary>
        /// Convert string, that represents RoleType DTO to RoleType
        /// </summary>
        /// <param name="type">Role type in string format</param>
        public static RoleType ConvertType(this string type)
        {
            // Matching is exact and case-sensitive; "Admin" or any unknown string maps to
            // RoleType.None instead of throwing.
            switch (type)
            {
                case StandardRoleType: return RoleType.Standard;
                case ViewOnlyRoleType: return RoleType.ViewOnly;
                case SaleOnlyRoleType: return RoleType.SaleOnly;
                case SaveOnlyRoleType: return RoleType.SaveOnly;
                case AdminRoleType: return RoleType.Admin;
                case CustomRoleType: return RoleType.Custom;
                case AuthOnlyRoleType: return RoleType.AuthOnly;
                case AdvancedRoleType: return RoleType.Advanced;
                default:
                    return RoleType.None;
            }
        }

        /// <summary>
        /// Convert role type to string, that represents RoleType DTO
        /// </summary>
        /// <param name="role">Current role type</param>
        internal static string ConvertToDto(this RoleType role)
        {
            // RoleType.None and any unregistered value throw, so a None obtained from ConvertType
            // cannot be sent back to the server.
            switch(role)
            {
                case RoleType.Admin:         return AdminRoleType;
                case RoleType.Standard:      return StandardRoleType;
                case RoleType.ViewOnly:      return ViewOnlyRoleType;
                case RoleType.SaveOnly:      return SaveOnlyRoleType;
                case RoleType.AuthOnly:      return AuthOnlyRoleType;
                case RoleType.SaleOnly:      return SaleOnlyRoleType;
                case RoleType.Custom:        return CustomRoleType;
                case RoleType.Advanced:      return AdvancedRoleType;
                default:
                    throw new NotSupportedException("Forgot register role type");
            }
        }

        /// <summary>
        /// Convert role type to display representation
        /// </summary>
        /// <param name="type">Current role type</param>
        public static string Loclization(RoleType type)
        {
            switch (type)
            {
                case RoleType.Admin:    return "Admin";
                case RoleType.Standard: return "Standard";
                case RoleType.ViewOnly: return "View Only";
                case RoleType.SaveOnly: return "Save Only";
                case RoleType.AuthOnly: return "Auth Only";
                case RoleType.SaleOnly: return "Sale Only";
                case RoleType.Custom:   return "Custom";
                case RoleType.Advanced: return "Advanced";
                default:
                    // Unknown roles, including None, throw in non-release builds and return null
                    // in release.
                    Data.Guard.ThrowInNonRelease<NotImplementedException>(true, "Not implemented role type " + type.ToString());
                    return null;
            }
        }
    }
}
