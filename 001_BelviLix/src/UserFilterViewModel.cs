/*
 * Lets the user edit the users list's filters as an e-mail text and a set of role toggles,
 * starting from whatever the shared bubbles already hold. The constructor reads the e-mail and
 * roles bubbles into the form, then snapshots the form as a string. Reset all clears only the
 * form. Done rebuilds the bubbles from the form and pops the page, reporting the bubble count and
 * whether the state differs from the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelviLix.Domain.Models;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Filters the users list by e-mail and by roles. Done writes the filters into the shared
    /// bubbles and goes back, telling the list whether they changed.
    /// </summary>
    public class UserFilterViewModel : BaseViewModel
    {
        /// <summary>
        /// The fixed order of the role options; it also sets the order of roles in the state string
        /// and in the bubble text.
        /// </summary>
        private static readonly RoleType[] Roles =
        {
            RoleType.Admin, RoleType.Advanced, RoleType.Standard, RoleType.ViewOnly,
            RoleType.SaveOnly, RoleType.AuthOnly, RoleType.SaleOnly
        };

        /// <summary>
        /// The form's state at entry, compared with the state at Done to tell whether the filters
        /// changed.
        /// </summary>
        private readonly string enterState;
        private string _email;

        public UserFilterViewModel(UserFilterBubblesViewModel bubblesViewModel)
        {
            BubblesViewModel = bubblesViewModel;
            // This is null when no roles bubble exists, so every option then starts unselected.
            var selectedRoles = BubblesViewModel.Bubbles.FirstOrDefault(e => e.FilterType == UserFilterType.RoleTypes)?.Value as IEnumerable<RoleType>;
            RoleOptions = Roles.Select(role => new RoleOption(role, selectedRoles?.Contains(role) ?? false)).ToList();
            Email = BubblesViewModel.Bubbles.FirstOrDefault(e => e.FilterType == UserFilterType.Email)?.Value?.ToString();
            // This must run after RoleOptions and Email are set, since CurrentState reads both.
            enterState = CurrentState();
        }

        public override string LeftIcon => Images.ArrowLeft;
        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;
        public override EventHandler LeftIconClick => DoneClick_Handler;
        public override string LeftText => "Done";
        public override Color LeftTextColor => Colors.NavigationBackButtonImageTint;
        public override EventHandler LeftTextClick => DoneClick_Handler;
        public override string RightText => "Reset all";
        public override Color RightTextColor => Colors.DefaultRed;
        /// <summary>
        /// Clears only the form; the bubbles stay as they were until Done rebuilds them.
        /// </summary>
        public override EventHandler RightTextClick => (sender, e) =>
        {
            Email = string.Empty;
            foreach (var option in RoleOptions)
                option.IsSelected = false;
        };

        public UserFilterBubblesViewModel BubblesViewModel { get; }

        public string Email { get => _email; set => SetProperty(ref _email, value); }

        public List<RoleOption> RoleOptions { get; }

        private string CurrentState() => (Email ?? string.Empty).Trim() + "|" + string.Join(",", RoleOptions.Where(e => e.IsSelected).Select(e => e.Role));

        private async void DoneClick_Handler(object sender, EventArgs e)
        {
            BubblesViewModel.Bubbles.Clear();
            // A blank or whitespace-only e-mail adds no bubble, so it drops the filter.
            if (!string.IsNullOrWhiteSpace(Email))
                BubblesViewModel.Bubbles.Add(new Bubble2<UserFilterType>(UserFilterType.Email, BubblesViewModel.BubbleTextFromFilterType(UserFilterType.Email), Email.Trim(), Email.Trim()));

            var roles = RoleOptions.Where(o => o.IsSelected).Select(o => o.Role).ToList();
            if (roles.Any())
                BubblesViewModel.Bubbles.Add(new Bubble2<UserFilterType>(UserFilterType.RoleTypes, BubblesViewModel.BubbleTextFromFilterType(UserFilterType.RoleTypes), roles,
                    string.Join(", ", roles.Select(RoleTypeExstension.Loclization))));

            // NumberOfAppliedFilters is 0, 1 or 2, since at most one e-mail and one roles bubble
            // are added.
            await NavPage.PopProviderAsync(new HistoryFiltersViewModel.PageExitState
            {
                NumberOfAppliedFilters = BubblesViewModel.Bubbles.Count,
                StateChanged = CurrentState() != enterState
            });
        }

        /// <summary>
        /// A role the list can be filtered by.
        /// </summary>
        public class RoleOption : BaseViewModel
        {
            private bool _isSelected;

            public RoleOption(RoleType role, bool isSelected)
            {
                Role = role;
                IsSelected = isSelected;
                // Each tap flips the selection, and SetProperty notifies the bound view.
                ToggleCommand = new Command(() => IsSelected = !IsSelected);
            }

            public RoleType Role { get; }

            public string Name => RoleTypeExstension.Loclization(Role);

            public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }

            public Command ToggleCommand { get; }
        }
    }
}
