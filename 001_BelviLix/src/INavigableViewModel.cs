/*
 * Lists what a screen's view model supplies to the navigation bar; most members are abstract, but
 * two have default bodies, so implementers may leave those out.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// What the navigation bar shows for a screen: the brand icon, the left and right icons and
    /// texts with their colours and click handlers, and the separator.
    /// </summary>
    public interface INavigableViewModel
    {
        int BrandIconWidth { get; }
        int BrandIconHeight { get; }
        EventHandler BrandIconClick { get; }
        string BrandIconFileName { get; }

        string LeftIcon { get; }
        Color LeftIconColor { get; }
        EventHandler LeftIconClick { get; }
        string LeftText { get; }
        Color LeftTextColor { get; }
        EventHandler LeftTextClick { get; }

        string RightText { get; }
        Color RightTextColor { get; }
        EventHandler RightTextClick { get; }
        string RightIcon { get; }
        Color RightIconColor { get; }
        EventHandler RightIconClick { get; }
        IOneDigitIndicator RightIconIndicator { get; }
        string RightIcon_2 { get; }
        Color RightIconColor_2 { get; }
        EventHandler RightIconClick_2 { get; }
        /// <summary>
        /// A default interface member: a view model that doesn't define it shows no indicator on
        /// the second right icon, while RightIconIndicator above has no default and must be given.
        /// </summary>
        IOneDigitIndicator RightIcon2Indicator => null;
        string RightIcon_3 { get; }
        Color RightIconColor_3 { get; }
        EventHandler RightIconClick_3 { get; }
        string RightIconWithLeftText { get; }
        Color RightIconWithLeftTextColor { get; }
        EventHandler RightIconWithLeftTextClick { get; }

        bool HideNavigationBarSeparator { get; }
        Color NavigationBarSeparatorColor { get; }
        /// <summary>
        /// Defaults to Color.Default, so only view models that want a distinct outer background
        /// need to define it.
        /// </summary>
        Color OuterNavigationBarBackgroundColor => Color.Default;
    }
}
