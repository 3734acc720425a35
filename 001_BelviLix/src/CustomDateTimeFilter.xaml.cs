/*
 * Highlights which of two custom filter choices, a date or a week, is active, and sets the
 * calendar's allowed range. SetTodayDate reads the bound view model, subscribes to its
 * PropertyChanged, sets MinCalendarDate and MaxCalendarDate for the current filter type and colors
 * the matching frame. After that, each change of SelectedCustomFilterType reaches
 * ChangeFramesColors, which repaints both frames so that one of them, or neither, is blue.
 */
using BelviLix.Common.Enums;
using BelviLix.Common.Localization;
using BelviLix.Core.Controls;
using System;
using System.Reactive;
using static BelviLix.Common.Extensions.ExceptionExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Common.Exceptions;
using CKMobileCommon;
using BelviLix.Common.Helpers;
using DateTimeExtensions = CKMobileCommon.Extensions.DateTimeExtensions;
using System.ComponentModel;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomDateTimeFilter : BindableNavigablePage<CustomDateTimeFilterViewModel>
    {
        /// <summary>
        /// Ignores every property change except SelectedCustomFilterType, so unrelated view model
        /// updates don't repaint the frames.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(CustomDateTimeFilterViewModel.SelectedCustomFilterType))
            {
                ChangeFramesColors();
            }
        }

        /// <summary>
        /// Each listed case sets the title and border colors of both frames, so no color from an
        /// earlier selection lingers; a filter type without a case leaves the colors as they were.
        /// </summary>
        private void ChangeFramesColors()
        {
            switch (ViewModel.SelectedCustomFilterType)
            {
                case CustomFilterType.FromDate:
                    WeekTitle.TextColor = Color.FromHex(Constants.DarkGrayColor);
                    WeekFrame.BorderColor = Color.FromHex(Constants.LightGrayColor);
                    DateTitle.TextColor = Color.FromHex(Constants.BlueColor);
                    DateFrame.BorderColor = Color.FromHex(Constants.BlueColor);
                    break;
                case CustomFilterType.FromWeek:
                    DateTitle.TextColor = Color.FromHex(Constants.DarkGrayColor);
                    DateFrame.BorderColor = Color.FromHex(Constants.LightGrayColor);
                    WeekTitle.TextColor = Color.FromHex(Constants.BlueColor);
                    WeekFrame.BorderColor = Color.FromHex(Constants.BlueColor);
                    break;
                // None returns both frames to the unselected gray look.
                case CustomFilterType.None:
                    DateTitle.TextColor = Color.FromHex(Constants.DarkGrayColor);
                    DateFrame.BorderColor = Color.FromHex(Constants.LightGrayColor);
                    WeekTitle.TextColor = Color.FromHex(Constants.DarkGrayColor);
                    WeekFrame.BorderColor = Color.FromHex(Constants.LightGrayColor);
                    break;
            }
        }

        private void SetTodayDate()
        {
            // Only acts when the BindingContext is a CustomDateTimeFilterViewModel; otherwise it
            // neither subscribes nor sets dates.
            if (this.BindingContext is CustomDateTimeFilterViewModel vm)
            {
                vm.PropertyChanged += ViewModel_PropertyChanged;
                // None, or any other value without a case, leaves the calendar bounds and colors
                // untouched.
                switch (vm.SelectedCustomFilterType)
                {
                    case CustomFilterType.FromDate:
                        // For a date filter the latest pickable day is seven days before now,
                        // while the earliest is FilterCalendarMonthRange months back.
                        vm.MaxCalendarDate = DateTime.Now.AddDays(-7);
                        vm.MinCalendarDate = DateTime.Now.AddMonths(-Domain.Constants.FilterCalendarMonthRange);
                        DateTitle.TextColor = Color.FromHex(Constants.BlueColor);
                        DateFrame.BorderColor = Color.FromHex(Constants.BlueColor);
                        break;
                    case CustomFilterType.FromWeek:
                        // For a week filter the calendar may run up to the current moment, and
                        // both frames' colors are set here.
                        vm.MaxCalendarDate = DateTime.Now;
                        vm.MinCalendarDate = DateTime.Now.AddMonths(-Domain.Constants.FilterCalendarMonthRange);
                        DateTitle.TextColor = Color.FromHex(Constants.DarkGrayColor);
                        DateFrame.BorderColor = Color.FromHex(Constants.LightGrayColor);
                        WeekTitle.TextColor = Color.FromHex(Constants.BlueColor);
                        WeekFrame.BorderColor = Color.FromHex(Constants.BlueColor);
                        break;
                }
            }
        }
    }
}
