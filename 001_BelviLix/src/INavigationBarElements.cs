/*
 * Describes what a navigation bar shows: a brand icon with its size, file name and click handler,
 * left icon and text, right text, and four right icons, each paired with its own EventHandler. The
 * first right icon also carries a one-digit indicator.
 */
using System;

namespace BelviLix
{
    public interface INavigationBarElements
    {
        EventHandler BrandIconClick { get; }
        int BrandIconWidth { get; }
        int BrandIconHeight { get; }
        string BrandIconFileName { get; }

        string LeftIcon { get; }
        EventHandler LeftIconClick { get; }
        string LeftText { get; }
        EventHandler LeftTextClick { get; }
        string RightText { get; }
        EventHandler RightTextClick { get; }
        string RightIcon { get; }
        EventHandler RightIconClick { get; }
        IOneDigitIndicator RightIconIndicator { get; }
        string RightIcon_2 { get; }
        EventHandler RightIconClick_2 { get; }
        string RightIcon_3 { get; }
        EventHandler RightIconClick_3 { get; }
        string RightIconWithLeftText { get; }
        EventHandler RightIconWithLeftTextClick { get; }
    }
}
