/*
 * Holds one tab bar entry: its type and side, plus a title, an icon and a selected flag that are
 * published through SetProperty. The constructor turns the type into a title and an icon and wires
 * OnClickCommand so that a tap hands the item's type to the callback supplied by the owner.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
    public class BindableTabBarItem : BaseViewModel
    {
        public delegate void OnTabBarItemClickDelegate(TabBarType items);

        OnTabBarItemClickDelegate OnTabBarItemClick;

        private TabBarType _type;
        public TabBarSide Side;
        private string _icon;
        private string  _title;
		private bool _isSelected;

        public BindableTabBarItem(
            TabBarType type,
            TabBarSide side,
            OnTabBarItemClickDelegate onTabBarItemClick)
        {
            Type = type;
            Side = side;
            OnTabBarItemClick = onTabBarItemClick;
            // The command only wraps HandleOnClick, so the callback is looked up at tap time
            // rather than captured here.
            OnClickCommand = new Command(() => HandleOnClick());

            // Must run after Type is assigned, because it switches on Type to pick the strings.
            SetTitleAndIcon();
        }

        public TabBarType Type { get => _type; set => SetProperty(ref _type, value); }
        public string Icon { get => _icon; set => SetProperty(ref _icon, value); }
        public string Title { get => _title; set => SetProperty(ref _title, value); }
        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }

        public Command OnClickCommand { get; }

        /// <summary>
        /// Reports the current Type; when no callback was given, the null-conditional call makes a
        /// tap do nothing.
        /// </summary>
        void HandleOnClick() => OnTabBarItemClick?.Invoke(Type);

        void SetTitleAndIcon()
        {
            switch (Type)
            {
                case TabBarType.Transactions:
                    Title = "Transactions";
                    Icon = "transactions_24.png";
                    break;
                case TabBarType.Dashboard:
                    Title = "Dashboard";
                    Icon = "dashboard_20.png";
                    break;
                case TabBarType.Customers:
                    Title = "Customers";
                    Icon = "customers_20.png";
                    break;
                case TabBarType.More:
                    Title = "More";
                    Icon = "hamburger_20.png";
                    break;
                // A type not listed above leaves Title and Icon unset.
                default:
                    break;
            }
        }
    }
}
