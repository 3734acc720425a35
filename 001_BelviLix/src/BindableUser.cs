using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// A user of the merchant (an SSO key): the e-mail, the role and whether its options are open.
    /// </summary>
    public class BindableUser : BaseViewModel
    {
        private bool _isPopupOpen;

        public BindableUser(Key key)
        {
            UserId = key.Id;
            Email = key.KeyDescription ?? string.Empty;
            Role = key.RoleType;
        }

        public string UserId { get; }

        public string Email { get; }

        public RoleType Role { get; }

        public string RoleText => RoleTypeExstension.Loclization(Role);

        public bool IsPopupOpen { get => _isPopupOpen; set => SetProperty(ref _isPopupOpen, value); }
    }
}
