using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BelviLix
{
    /// <summary>
    /// The outcome of creating users: the e-mails that became users and those refused, with why.
    /// Closing it goes back to the users list.
    /// </summary>
    public class CreatedUsersViewModel : PopupViewModel
    {
        private readonly ActionAfterClosePopupDelegate actionAfterClosePopup;

        public CreatedUsersViewModel(IEnumerable<CreatedUser> users, ActionAfterClosePopupDelegate actionAfterClosePopup)
        {
            Users = users.ToList();
            this.actionAfterClosePopup = actionAfterClosePopup;
        }

        public List<CreatedUser> Users { get; }

        public string Title => Users.All(e => e.IsCreated) ? "Users created" : "Some users were not created";

        public override async Task HandleClosePopup()
        {
            await NavPage.PopProviderModalAsync(true);
            await (actionAfterClosePopup?.Invoke() ?? Task.CompletedTask);
        }

        /// <summary>
        /// An e-mail and, when it was refused, the reason.
        /// </summary>
        public class CreatedUser
        {
            public CreatedUser(string email, string error)
            {
                Email = email;
                Error = error;
            }

            public string Email { get; }

            public string Error { get; }

            public bool IsCreated => Error == null;

            public string Result => IsCreated ? "Created" : Error;
        }
    }
}
