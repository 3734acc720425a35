/*
 * Holds a month calendar's state: the shown month, a start and end date, and which end the next
 * tap sets. Setters skip unchanged values and otherwise raise change notifications.
 * CKCalendar_PropertyChanged answers month, start and end changes by rebuilding the grid through
 * SetDates, and month changes also refresh the header label. HandleSelectDate turns taps into a
 * range, and the four SetCell helpers map a cell's style type to text color, font, corner radius
 * and background.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls.Shapes;

namespace BelviLix;

public partial class CKCalendar
{

    /// <summary>
    /// Clear, SelectDate and RangeDate share one text color and DisableDate gets another; any
    /// unlisted value throws ArgumentOutOfRangeException.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    void SetCellTextColorBasedOnStyle(ref AutoFontSizeLabel label, CalendarCellLabelStyleType styleType)
    {
        switch (styleType)
        {
            case CalendarCellLabelStyleType.Clear:
                {
                    label.TextColor = Color.FromArgb(ColorConstants.Color002430);
                    break;
                }

            case CalendarCellLabelStyleType.SelectDate:
                {
                    label.TextColor = Color.FromArgb(ColorConstants.Color002430);
                    break;
                }

            case CalendarCellLabelStyleType.RangeDate:
                {
                    label.TextColor = Color.FromArgb(ColorConstants.Color002430);
                    break;
                }

            case CalendarCellLabelStyleType.DisableDate:
                {
                    label.TextColor = Color.FromArgb(ColorConstants.Color333A5C);
                    break;
                }

            default: throw new ArgumentOutOfRangeException(nameof(styleType));
        }
    }

    /// <summary>
    /// Disabled dates get the regular font and the other listed styles the semibold one; unlisted
    /// values throw.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    void SetCellFontFamilyBasedOnStyle(ref AutoFontSizeLabel label, CalendarCellLabelStyleType styleType)
    {
        switch (styleType)
        {
            case CalendarCellLabelStyleType.Clear:
                {
                    label.FontFamily = SemiBoldFont;
                    break;
                }

            case CalendarCellLabelStyleType.SelectDate:
                {
                    label.FontFamily = SemiBoldFont;
                    break;
                }

            case CalendarCellLabelStyleType.RangeDate:
                {
                    label.FontFamily = SemiBoldFont;
                    break;
                }

            case CalendarCellLabelStyleType.DisableDate:
                {
                    label.FontFamily = RegularFont;
                    break;
                }

            default: throw new ArgumentOutOfRangeException(nameof(styleType));
        }
    }

    /// <summary>
    /// Only SelectDate is rounded, with cornerRadiusSize on all four corners (8 gives
    /// CornerRadius(8, 8, 8, 8)). Clear, RangeDate and DisableDate get square corners. There is no
    /// default branch, so any other value leaves the radius as it was.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    void SetCellCornerRadiusBasedOnStyle(ref RoundRectangle shape,
        CalendarCellLabelStyleType styleType, double cornerRadiusSize)
    {
        switch (styleType)
        {
            case CalendarCellLabelStyleType.Clear or CalendarCellLabelStyleType.RangeDate:
            case CalendarCellLabelStyleType.DisableDate:
            {
                shape.CornerRadius = new CornerRadius(0, 0, 0, 0);
                break;
            }
            case CalendarCellLabelStyleType.SelectDate:
                shape.CornerRadius = new CornerRadius(cornerRadiusSize, cornerRadiusSize,
                    cornerRadiusSize, cornerRadiusSize);
                break;
        }
    }

    /// <summary>
    /// Generic over VisualElement, so one mapping serves any kind of cell view. Clear and
    /// DisableDate are transparent, while SelectDate and RangeDate each get their own fill;
    /// unlisted values throw.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    void SetCellBackgroundColorBasedOnStyle<T>(ref T view, CalendarCellLabelStyleType styleType)
        where T : VisualElement
    {
        switch (styleType)
        {
            case CalendarCellLabelStyleType.Clear:
            {
                view.BackgroundColor = Color.FromArgb(ColorConstants.ColorTransparent);
                break;
            }

            case CalendarCellLabelStyleType.SelectDate:
            {
                view.BackgroundColor = Color.FromArgb(ColorConstants.Color2395AB);
                break;
            }

            case CalendarCellLabelStyleType.RangeDate:
            {
                view.BackgroundColor = Color.FromArgb(ColorConstants.ColorE6F6F9);
                break;
            }
            case CalendarCellLabelStyleType.DisableDate:
            {
                view.BackgroundColor = Color.FromArgb(ColorConstants.ColorTransparent);
                break;
            }

            default: throw new ArgumentOutOfRangeException(nameof(styleType));
        }
    }

    /// <summary>
    /// Each property is checked on its own. Because every setter raises its own event, code that
    /// sets start and end together runs SetDates twice.
    /// </summary>
    private void CKCalendar_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName is nameof(CurrentMonthYear))
        {
            SetCurrentMonthYearLabelText();
            SetDates(calendarContainer, CurrentMonthYear, SelectedStartDate, SelectedEndDate);
        }

        if (e.PropertyName is nameof(SelectedStartDate))
        {
            SetDates(calendarContainer, CurrentMonthYear, SelectedStartDate, SelectedEndDate);
        }

        if (e.PropertyName is nameof(SelectedEndDate))
        {
            SetDates(calendarContainer, CurrentMonthYear, SelectedStartDate, SelectedEndDate);
        }
    }

    public DateTime CurrentMonthYear
    {
        get;
        set
        {
            if (CurrentMonthYear == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public DateTime SelectedStartDate
    {
        get;
        set
        {
            if (value == SelectedStartDate)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public DateTime SelectedEndDate
    {
        get;
        set
        {
            if (value == SelectedEndDate)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// When true, the next tapped date starts a new range. When false, it tries to close the
    /// current one. CKCalendar_PropertyChanged ignores this property, so changing it causes no
    /// redraw.
    /// </summary>
    public bool IsStartPreferred
    {
        get;
        set
        {
            if (value == IsStartPreferred)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    private void SetCurrentMonthYearLabelText()
    {
        // Formats the shown month with the Internifies.MMMM_yyyy format string in the current
        // culture.
        currentMonthYearLabel.Text = CurrentMonthYear.ToString(Internifies.MMMM_yyyy);
    }

    private void HandleChangeCurrentMonthYear(int v)
    {
        // Moves by v months, going back when v is negative: from 1 March, -1 gives 1 February. The
        // setter's notification then redraws the label and grid.
        CurrentMonthYear = CurrentMonthYear.AddMonths(v);
    }

    /// <summary>
    /// Example, starting with IsStartPreferred true: tapping the 5th sets start = end = 5 and waits
    /// for an end. Tapping the 9th then (9 &gt;= 5) sets end = 9 and re-arms start. Tapping the 3rd
    /// instead (3 &lt; 5) restarts the range at the 3rd, which still waits for an end.
    /// </summary>
    private void HandleSelectDate(DateTime dateTime)
    {
        if (IsStartPreferred)
        {
            SelectedStartDate = dateTime;
            SelectedEndDate = dateTime;
            IsStartPreferred = false;
        }
        else
        {
            if(dateTime >= SelectedStartDate)
            {
                SelectedEndDate = dateTime;
                IsStartPreferred = true;
            }
            else
            {
                SelectedStartDate = dateTime;
                SelectedEndDate = dateTime;
                IsStartPreferred = false;
            }
        }

        // Runs only after the range properties already hold the new dates.
        Command?.Execute(CommandParameter);
        LastAction = CommandType.SelectOneDate;
        Reset();
    }

    /// <summary>
    /// Start and end keep the current time of day, while the shown month is set to the 1st at
    /// midnight.
    /// </summary>
    public void SetToday()
    {
        SelectedStartDate = DateTime.Now;
        SelectedEndDate = DateTime.Now;
        var today = DateTime.Now;
        // Set last, so a month change draws today's month with the new selection already in place.
        // If the month is unchanged, the guard skips it and the redraws from start and end stand.
        CurrentMonthYear = new(today.Year, today.Month, 1);
    }
}
