using System;
using System.Collections.Generic;

namespace BelviLix
{
    /// <summary>
    /// The first item that matches is taken out of the list, or put in its place.
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>
        /// The item removed, or the default (null) when none matches.
        /// </summary>
        public static T RemoveFirst<T>(this List<T> list, Predicate<T> match)
        {
            var index = list.FindIndex(match);
            if (index < 0)
                return default;
            var item = list[index];
            list.RemoveAt(index);
            return item;
        }

        public static bool ReplaceFirst<T>(this List<T> list, Predicate<T> match, T item)
        {
            var index = list.FindIndex(match);
            if (index < 0)
                return false;
            list[index] = item;
            return true;
        }
    }

    /// <summary>
    /// Popups are shown as modals of the navigation page; closing one pops the top modal.
    /// </summary>
    public static class PopupNavigationExtensions
    {
        public static System.Threading.Tasks.Task PopPopupAsync(this Xamarin.Forms.INavigation navigation) =>
            navigation.ModalStack.Count > 0 ? navigation.PopModalAsync() : System.Threading.Tasks.Task.CompletedTask;
    }
}
