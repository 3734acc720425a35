using System.Collections.Generic;
using System.Linq;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// The filter bubbles of the users list: an e-mail text and a set of roles.
    /// </summary>
    public class UserFilterBubblesViewModel : BaseFilterBubblesViewModel<UserFilterType>
    {
        private readonly IKeySettingService keySettingService;

        public UserFilterBubblesViewModel(IKeySettingService keySettingService)
        {
            this.keySettingService = keySettingService;
        }

        public string BubbleTextFromFilterType(UserFilterType filterType)
        {
            switch (filterType)
            {
                case UserFilterType.Email:
                    return "Email";
                case UserFilterType.RoleTypes:
                    return "Role";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Null when no bubble sets a field, so the list is shown unfiltered.
        /// </summary>
        public IUserFilter ProduceFilter()
        {
            IUserFilter filter = null;
            foreach (var bubble in Bubbles)
            {
                filter = filter ?? keySettingService.UserFilter;
                switch (bubble.FilterType)
                {
                    case UserFilterType.Email:
                        filter.Email = bubble.Value?.ToString().Trim();
                        break;
                    case UserFilterType.RoleTypes:
                        filter.RoleTypes = (bubble.Value as IEnumerable<RoleType>)?.ToList();
                        break;
                }
            }
            return filter;
        }
    }
}
