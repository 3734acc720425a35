/*
 * Fluent nav-bar editor. Each setter returns the updater, so calls chain, as in
 * StartUpdate().SetLeftText(text).SetLeftTextClick(handler).EndUpdate(); EndUpdate returns nothing
 * and ends the chain.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
	public interface INavigationPageUpdater
	{
        INavigationPageUpdater SetLeftText(string leftText);
        INavigationPageUpdater SetLeftTextColor(Color color);
        INavigationPageUpdater SetLeftTextClick(EventHandler click);
        INavigationPageUpdater SetLeftIcon(string leftIcon);
        INavigationPageUpdater SetLeftIconColor(Color color);
        INavigationPageUpdater SetLeftIconClick(EventHandler click);
        
        INavigationPageUpdater SetRightText(string rightText);
        INavigationPageUpdater SetRightTextColor(Color color);
        INavigationPageUpdater SetRightTextClick(EventHandler click);

        void EndUpdate();
	}
}
