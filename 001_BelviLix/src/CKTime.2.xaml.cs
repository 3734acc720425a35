/*
 * A time-of-day picker that pairs a SelectedTime property with three pickers for AM/PM, hour and
 * minute. Setting SelectedTime raises PropertyChanged, whose handler moves the pickers to match. A
 * change to any picker's SelectedIndex rebuilds the time, writes SelectedTime back, updates the
 * title label and runs Command. MinimumTime rebuilds the hour and minute lists, so it can shorten
 * them.
 */
using System.ComponentModel;

namespace BelviLix;

public partial class CKTime : ContentView
{
    public CKTime()
    {
        InitializeComponent();

        PropertyChanged += CKTime_PropertyChanged;

        SetPickersItemSource();
    }

    public TimeSpan SelectedTime
    {
        get;
        set
        {
            // The equality check keeps the picker handler and SetPickersValue from notifying again
            // when the same time comes back.
            if (SelectedTime.Equals(value))
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public TimeSpan? MinimumTime
    {
        get;
        set
        {
            OnPropertyChanging();
            field = value;
            OnPropertyChanged();

            // Each change refills all three pickers' item lists.
            SetPickersItemSource();
        }
    }

    public string? Title

    {
        set
        {
            // A single space clears the label, and null shows a default prompt.
            switch (value)
            {
                case " ":
                    value = "";
                    break;
                case null:
                    value = "Select time";
                    break;
            }

            titleLabel.Text = value;

        }

    }

    private void CKTime_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName is nameof(SelectedTime))
        {
            SetPickersValue(SelectedTime);
        }
    }

    private void SetPickersValue(TimeSpan value)
    {
        // Converts a 24-hour value to a 12-hour position counted from 0. For example, 15 maps to
        // PM with position 2 (hour 3), and both 0 and 12 map to position 11 (hour 12).
        var periodOfDayIndex = value.Hours is >= 12 ? 1 : 0;
        var hoursIndex = periodOfDayIndex is 0
            ? value.Hours is 0
                ? 11
                : value.Hours - 1
            : value.Hours is 12
                ? 11
                : value.Hours - 13;

        periodOfDayPicker.SelectedIndex = periodOfDayIndex;
        // The hour is looked up by value rather than used as a position, because a minimum time
        // can drop the first hours from the list.
        hoursPicker.SelectedIndex = hoursPicker.ItemsSource.IndexOf(hoursIndex + 1);
        minutesPicker.SelectedIndex = minutesPicker.ItemsSource.IndexOf(value.Minutes.ToString().PadLeft(2, '0'));
    }

    private void TimePickers_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName is not
            nameof(Picker.SelectedIndex)) return;

        var periodOfDaySelectedIndex =
            periodOfDayPicker.SelectedIndex;
        // A minimum time shortens the lists, so the selected items, not their positions, give the
        // hour (as its index in the full list 1 to 12) and the minutes.
        var hoursSelectedIndex = hoursPicker.SelectedIndex is -1
            ? -1
            : (int)hoursPicker.ItemsSource[hoursPicker.SelectedIndex] - 1;
        var minutesSelectedIndex = minutesPicker.SelectedIndex is -1
            ? -1
            : int.Parse((string)minutesPicker.ItemsSource[minutesPicker.SelectedIndex]);

        // Nothing is written until all three pickers have a selection.
        if (periodOfDaySelectedIndex is -1 || hoursSelectedIndex is -1 ||
            minutesSelectedIndex is -1) return;

        // Hours 1 to 11 add 12 in PM, so hour 3 in PM gives 15. Hour 12 (position 11) gives 0 in
        // AM and 12 in PM.
        var hoursValue = hoursSelectedIndex switch
        {
            < 11 => hoursSelectedIndex + 1 +
                    (periodOfDaySelectedIndex is 0 ? 0 : 12),
            > 10 and < 23 => hoursSelectedIndex + 1 -
                             (periodOfDaySelectedIndex is 0 ? 12 : 0),
            _ => hoursSelectedIndex - 10
        };

        SelectedTime = new TimeSpan(hoursValue, minutesSelectedIndex, 0);

        // PM times show with 12 hours taken off, so 15:30 shows as 03:30:00 PM.
        if(SelectedTime.Hours < 12) titleLabel.Text = SelectedTime + " AM";
        else titleLabel.Text = SelectedTime - new TimeSpan(12, 0, 0) + " PM";

        Command?.Execute(CommandParameter);
    }

    private void SetPickersItemSource()
    {
        // The hour list starts at the minimum hour taken modulo 12. For example, a minimum of
        // 14:20 gives Range(2, 10), which is hours 2 to 11. With no minimum, or an hour that is a
        // multiple of 12, the list is 1 to 12.
        var hours = Enumerable
            .Range(
                MinimumTime is null ||
                MinimumTime.Value.Hours % 12 == 0
                    ? 1
                    : MinimumTime.Value.Hours % 12,
                12
                - (MinimumTime is null ||
                   MinimumTime.Value.Hours % 12 == 0
                    ? 0
                    : MinimumTime.Value.Hours % 12
                ))
            .ToArray();

        // With a nonzero minimum hour, the minutes run from the minimum minute to 59 as two-digit
        // strings. For 14:20 that is "20" to "59".
        var minutes = Enumerable.Range(
                MinimumTime is null ||
                MinimumTime.Value.Hours == 0
                    ? 0
                    : MinimumTime.Value.Minutes,
                60
                - (MinimumTime is null ||
                   MinimumTime.Value.Hours == 0
                    ? 0
                    : MinimumTime.Value.Minutes
                   )
            )
            .Select(x => x.ToString().PadLeft(2, '0'))
            .ToArray();

        periodOfDayPicker.ItemsSource = new[] { "AM", "PM" };
        hoursPicker.ItemsSource = hours;
        minutesPicker.ItemsSource = minutes;
    }
}
