/*
 * Describes a navigation bar's contents. There is a brand icon, and for each slot (left icon, left
 * text, right text, right icons one to three, and a right icon with left text) there is what to
 * show, its color and its click handler; these match the seven slot bits of NavigationStyle. It
 * also sets whether the bar's separator is hidden and gives the separator's color.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
	public interface INavigable
	{
        int BrandIconWidth { get; }
        int BrandIconHeight { get; }
        string BrandIconFileName { get; }
        EventHandler BrandIconClick { get; }
        
        string LeftIcon { get; }
        Color LeftIconColor { get; }
        EventHandler LeftIconClick { get; }
        
        string LeftText { get; }
        Color LeftTextColor { get; }
        bool LeftTextAllCaps { get; }
        EventHandler LeftTextClick { get; }
        
        string RightText { get; }
        Color RightTextColor { get; }
        EventHandler RightTextClick { get; }
        
        string RightIcon { get; }
        Color RightIconColor { get; }
        bool RightTextAllCaps { get; }
        EventHandler RightIconClick { get; }
        /// <summary>
        /// A badge for the right icon; INavigationFactory.CreateOneDigitIndicator returns this
        /// type.
        /// </summary>
        IOneDigitIndicator RightIconIndicator { get; }

        string RightIcon_2 { get; }
        Color RightIconColor_2 { get; }
        EventHandler RightIconClick_2 { get; }

        string RightIcon_3 { get; } 
        Color RightIconColor_3 { get; }
        EventHandler RightIconClick_3  { get; }

        string RightIconWithLeftText { get; }
        Color RightIconWithLeftTextColor { get; }
        EventHandler RightIconWithLeftTextClick { get; }


        bool HideNavigationBarSeparator { get; }
        Color NavigationBarSeparatorColor { get; }
    }
}
