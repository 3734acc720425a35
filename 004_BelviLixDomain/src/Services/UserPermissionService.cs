/*
 * Keeps the current user's permission as KeyDetails behind the CurrentUserPermission property,
 * alongside an OnUserPermissionChanged event and references to a key-setting service and a
 * principal service.
 */
using System;
using System.Net.Http;

using Newtonsoft.Json;

using BelviLix.Common;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Common;

namespace BelviLix.Domain.Services
{
    public partial class UserPermissionService : BaseService, IUserPermissionService
    {
        private readonly IKeySettingService keySettingsService;
        private readonly IPrincipalService principalService;

        public event Action OnUserPermissionChanged;

        private KeyDetails currentPermission;
        public KeyDetails CurrentUserPermission { get => currentPermission; set { currentPermission = value; } }
    }
}
