/*
 * Draws a month grid into LayoutRoot: a header row of weekday names, then one row per week, from
 * the Sunday on or before the 1st to the Saturday on or after the month's last day. The grid is
 * thrown away and rebuilt from scratch whenever CurrentMonthYear, SelectedStartDate,
 * SelectedEndDate, Width or Height changes, and after each tap. A tapped cell calls
 * HandleSelectDate, which updates the two selected dates under the Single or Double rules; the
 * cell styles then mark the chosen days and the range between them. The constructor builds once
 * before layout, and the size handler rebuilds when real dimensions arrive.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CKCalendar : Frame
    {
        public enum CalendarCellLabelStyleType
        {
            Week,
            WeekEnd,
            WorkDay,
            ChosenDay,
            Between,
            AnotherMonth
        }

        /// <summary>
        /// Single keeps the start and end dates equal; Double lets two taps mark a range.
        /// </summary>
        public enum CalendarSelectDateType
        {
            Single,
            Double
        }

        public CKCalendar()
        {
            // This is subscribed before SetToday, so the property assignments SetToday makes
            // already relabel and rebuild the grid.
            PropertyChanged += CKCalendar_PropertyChanged;
            InitializeComponent();

            SetCurrentMonthYearLabelText();
            GenerateCalendar();

            PropertyChanged += Frame_PropertyChanged;

            // Today's date at midnight becomes both the selection and the displayed month, and
            // each value that changes rebuilds the grid once more.
            SetToday();
        }

        #region Reactive properties

        private void CKCalendar_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A new month needs the header label as well as the grid; the label is set first.
                case nameof(CurrentMonthYear):
                    SetCurrentMonthYearLabelText();
                    GenerateCalendar();
                    break;
                // Either end of the selection can change which cells are ChosenDay or Between, so
                // both rebuild every cell.
                case nameof(SelectedStartDate):
                case nameof(SelectedEndDate):
                    GenerateCalendar();
                    break;
            }
        }

        #region BindableProperties

        /// <summary>
        /// Days by default; only HandleChangeCurrentMonthYear reads it.
        /// </summary>
        public static readonly BindableProperty SelectDatePickStyleProperty = BindableProperty.Create(nameof(SelectDatePickStyle), typeof(CKCalendarPickStyle), typeof(CKCalendar), CKCalendarPickStyle.Days);

        public CKCalendarPickStyle SelectDatePickStyle
        {
            get { return (CKCalendarPickStyle)GetValue(SelectDatePickStyleProperty); }
            set { SetValue(SelectDatePickStyleProperty, value); }
        }

        /// <summary>
        /// The defaults are read from DateTime.Now once, when the static fields are created, and
        /// they carry a time of day; SetToday replaces them with midnight values in the
        /// constructor.
        /// </summary>
        public static readonly BindableProperty CurrentMonthYearProperty = BindableProperty.Create(nameof(CurrentMonthYear), typeof(DateTime), typeof(CKCalendar), DateTime.Now);

        public DateTime CurrentMonthYear
        {
            get { return (DateTime)GetValue(CurrentMonthYearProperty); }
            set { SetValue(CurrentMonthYearProperty, value); }
        }

        /// <summary>
        /// Two-way by default, so a bound view model receives dates picked by tapping. Cells match
        /// this date by exact equality with midnight dates, so a value that carries a time of day
        /// highlights no cell.
        /// </summary>
        public static readonly BindableProperty SelectedStartDateProperty = BindableProperty.Create(nameof(SelectedStartDate), typeof(DateTime), typeof(CKCalendar), DateTime.Now, BindingMode.TwoWay);

        public DateTime SelectedStartDate
        {
            get { return (DateTime)GetValue(SelectedStartDateProperty); }
            set { SetValue(SelectedStartDateProperty, value); }
        }

        public static readonly BindableProperty SelectedEndDateProperty = BindableProperty.Create(nameof(SelectedEndDate), typeof(DateTime), typeof(CKCalendar), DateTime.Now, BindingMode.TwoWay);

        public DateTime SelectedEndDate
        {
            get { return (DateTime)GetValue(SelectedEndDateProperty); }
            set { SetValue(SelectedEndDateProperty, value); }
        }

        /// <summary>
        /// Changing the mode does not rebuild the grid; the new mode shows at the next rebuild.
        /// </summary>
        public static readonly BindableProperty SelectDateTypeProperty = BindableProperty.Create(nameof(SelectDateType), typeof(CalendarSelectDateType), typeof(CKCalendar), CalendarSelectDateType.Single);

        public CalendarSelectDateType SelectDateType
        {
            get { return (CalendarSelectDateType)GetValue(SelectDateTypeProperty); }
            set { SetValue(SelectDateTypeProperty, value); }
        }

        #endregion

        #endregion

        #region Methods

        private void SetCurrentMonthYearLabelText()
        {
            // The month name and the four-digit year, both formatted for the current culture and
            // joined by a comma.
            CurrentMonthYearLabel.Text = CurrentMonthYear.ToString("MMMM") + ", " + CurrentMonthYear.ToString("yyyy");
        }

        private void GenerateCalendar()
        {
            // The old cells are removed first, so every call starts from an empty grid.
            LayoutRoot.Children.Clear();
            // Seven rows hold the header plus the most weeks a month can touch, which is six;
            // months that touch fewer weeks leave the last rows empty.
            DefineCalendarRowsAndColumns(7);
            GenerateCalendarLabelsRow();
            // The new date drops any time of day, so every cell date built from it is at midnight.
            DateTime firstOfTheMonth = new DateTime(CurrentMonthYear.Year, CurrentMonthYear.Month, 1);
            // DayOfWeek counts Sunday as 0, so stepping back that many days lands on the Sunday
            // that starts the first row; a 1st on a Wednesday (3) steps back three days.
            DateTime startDayCalendar = firstOfTheMonth.AddDays(Convert.ToInt64(firstOfTheMonth.DayOfWeek) * -1);
            DateTime lastOfTheMonth = firstOfTheMonth.AddMonths(1).AddDays(-1);
            // Saturday is 6, so a last day on a Thursday (4) adds two days, and the final row ends
            // on a Saturday.
            DateTime endDayCalendar = lastOfTheMonth.AddDays(Convert.ToInt64(DayOfWeek.Saturday - lastOfTheMonth.DayOfWeek));
            GenerateCaledarDaysRows(startDayCalendar, endDayCalendar);
        }

        private void DefineCalendarRowsAndColumns(int numOfRows)
        {
            LayoutRoot.ColumnDefinitions.Clear();
            LayoutRoot.RowDefinitions.Clear();
            // Sizes are whole pixels, e.g. a Height of 400 with a CalendarHead 50 high gives
            // floor(350 / 7) = 50 per row. Before the first layout, Width and Height are not real
            // sizes yet, so the cells built then are replaced once real sizes arrive.
            var rowHeight = Convert.ToInt32(Math.Floor((Height - CalendarHead.Height) / numOfRows));
            var columnWidth = Convert.ToInt32(Math.Floor(Width / 7));
            for (int i = 0; i < numOfRows; ++i)
            {
                // A width that is not a multiple of 7 widens every column by one pixel, once, on
                // the first loop pass. The loop runs once per row but also adds a column
                // each time, so seven columns result only because numOfRows is 7.
                if (i == 0 && Width - (columnWidth * 7) != 0)
                    columnWidth += 1;

                // With a Width of 360, floor(360 / 7) = 51 is bumped to 52, so the seven columns
                // together ask for 364.
                LayoutRoot.ColumnDefinitions.Add(new ColumnDefinition { Width = columnWidth });
                LayoutRoot.RowDefinitions.Add(new RowDefinition { Height = rowHeight });
            }
        }

        private void GenerateCalendarLabelsRow()
        {
            int index = 0;
            // Enum.GetValues yields Sunday through Saturday in value order, so index matches the
            // (int)DayOfWeek column that the day cells use.
            foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)).OfType<DayOfWeek>().ToArray())
            {
                var frame = new CKFrame();
                var label = new AutoFontSizeLabel();
                SetCellStyle(ref frame, ref label, CalendarCellLabelStyleType.Week);
                // The first three letters of the enum name, e.g. Sunday gives Sun; these names do
                // not follow the current culture.
                label.Text = dayOfWeek.ToString().Substring(0, 3);
                frame.Content = label;
                LayoutRoot.Children.Add(frame, index, 0);
                ++index;
            }
        }

        private void GenerateCaledarDaysRows(DateTime startDay, DateTime endDay)
        {
            // Row 0 holds the weekday names, so the weeks start at row 1.
            int rowIndex = 1;
            for (DateTime day = startDay; day <= endDay; day = day.AddDays(1))
            {
                int columnIndex = (int)day.DayOfWeek;
                var frame = new CKFrame();
                var label = new AutoFontSizeLabel();
                // Later checks override earlier ones: a weekend wins over another month, and a
                // chosen or in-range day wins over both.
                var cellStyle = CalendarCellLabelStyleType.WorkDay;
                if (day.Month != CurrentMonthYear.Month)
                    cellStyle = CalendarCellLabelStyleType.AnotherMonth;
                if (day.DayOfWeek == System.DayOfWeek.Saturday || day.DayOfWeek == System.DayOfWeek.Sunday)
                    cellStyle = CalendarCellLabelStyleType.WeekEnd;
                var tapGestureRecognizer = new TapGestureRecognizer();
                // A for-loop variable is shared by all iterations, so without this copy every
                // handler would see the value day holds after the loop ends, one day past endDay.
                var selectedDay = day;
                tapGestureRecognizer.Tapped += (sender, e) => HandleSelectDate(selectedDay);
                frame.GestureRecognizers.Add(tapGestureRecognizer);
                label.Text = day.Day.ToString();

                // In Double mode both ends are ChosenDay, and the else branch then marks only the
                // days strictly inside the range; with a range from the 5th to the 9th, the 5th
                // and 9th are chosen and the 6th to 8th are Between.
                if ((SelectDateType == CalendarSelectDateType.Single && day == SelectedStartDate) ||
                    (SelectDateType == CalendarSelectDateType.Double && (day == SelectedStartDate || day == SelectedEndDate)))
                    cellStyle = CalendarCellLabelStyleType.ChosenDay;
                else if (SelectDateType == CalendarSelectDateType.Double && day >= SelectedStartDate && day <= SelectedEndDate)
                    cellStyle = CalendarCellLabelStyleType.Between;

                SetCellStyle(ref frame, ref label, cellStyle);
                frame.Content = label;
                LayoutRoot.Children.Add(frame, columnIndex, rowIndex);

                // Saturday ends a row, so the next day, a Sunday, goes to column 0 of the next
                // row.
                if (day.DayOfWeek == System.DayOfWeek.Saturday)
                    ++rowIndex;
            }
        }

        /// <summary>
        /// Week, WeekEnd, AnotherMonth and the default case, which WorkDay uses, all get the same
        /// colours; only ChosenDay and Between differ. The layout settings below are the same for
        /// every style.
        /// </summary>
        private void SetCellStyle(ref CKFrame frame, ref AutoFontSizeLabel label, CalendarCellLabelStyleType styleType)
        {
            Color color;
            Color backgroundColor;
            switch (styleType)
            {
                case CalendarCellLabelStyleType.AnotherMonth:
                    color = Lib.Resources.Theme.Hex(0x808080);
                    backgroundColor = Lib.Resources.Theme.Solid.Light;
                    break;
                case CalendarCellLabelStyleType.WeekEnd:
                    color = Lib.Resources.Theme.Hex(0x808080);
                    backgroundColor = Lib.Resources.Theme.Solid.Light;
                    break;
                case CalendarCellLabelStyleType.Week:
                    color = Lib.Resources.Theme.Hex(0x808080);
                    backgroundColor = Lib.Resources.Theme.Solid.Light;
                    break;
                case CalendarCellLabelStyleType.ChosenDay:
                    color = Lib.Resources.Theme.Solid.Light;
                    backgroundColor = Lib.Resources.Theme.Solid.Primary;
                    break;
                case CalendarCellLabelStyleType.Between:
                    color = Lib.Resources.Theme.Solid.Light;
                    backgroundColor = Lib.Resources.Theme.Hex(0xF2F2F2);
                    break;
                default:
                    color = Lib.Resources.Theme.Hex(0x808080);
                    backgroundColor = Lib.Resources.Theme.Solid.Light;
                    break;
            }

            frame.HasShadow = false;
            frame.Margin = new Thickness(0);
            frame.Padding = new Thickness(0, 0, 0, 0);
            frame.HorizontalOptions = LayoutOptions.FillAndExpand;
            frame.VerticalOptions = LayoutOptions.FillAndExpand;
            frame.BorderColor = Color.White;
            frame.BackgroundColor = backgroundColor;
            label.Margin = new Thickness(0, 0, 0, 0);
            label.HorizontalOptions = LayoutOptions.CenterAndExpand;
            label.HorizontalTextAlignment = TextAlignment.Center;
            label.LineBreakMode = LineBreakMode.NoWrap;
            label.TextColor = color;
        }

        /// <summary>
        /// Each change of Width or Height rebuilds every cell, and the first real size replaces the
        /// grid built in the constructor.
        /// </summary>
        private void Frame_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Width):
                case nameof(Height):
                    GenerateCalendar();
                    break;
            }
        }

        /// <summary>
        /// v is a signed step. With the Days style it moves the shown date by v days, so the month
        /// changes only when the step crosses a month end; any other style moves it by v months.
        /// The setter's change handler then relabels and rebuilds.
        /// </summary>
        private void HandleChangeCurrentMonthYear(int v)
        {
            DateTime newDateTime;
            if (SelectDatePickStyle == CKCalendarPickStyle.Days)
                newDateTime = CurrentMonthYear.AddDays(v);
            else
                newDateTime = CurrentMonthYear.AddMonths(v);
            CurrentMonthYear = newDateTime;
        }

        private void HandleSelectDate(DateTime dateTime)
        {
            // Single mode collapses the selection onto the tapped day.
            if (SelectDateType == CalendarSelectDateType.Single)
            {
                SelectedStartDate = dateTime;
                SelectedEndDate = dateTime;
            }
            else if (SelectDateType == CalendarSelectDateType.Double)
            {
                // With a one-day selection, a tap on or after that day moves the end there, and an
                // earlier tap restarts on the tapped day. When a range already exists, any tap
                // restarts it: from the 5th alone, tapping the 9th gives the 5th to the 9th, and
                // tapping the 3rd after that gives the 3rd alone.
                if (SelectedStartDate == SelectedEndDate)
                {
                    if (dateTime >= SelectedStartDate)
                        SelectedEndDate = dateTime;
                    else
                    {
                        SelectedStartDate = dateTime;
                        SelectedEndDate = dateTime;
                    }
                }
                else
                {
                    SelectedStartDate = dateTime;
                    SelectedEndDate = dateTime;
                }
            }
            // The setters rebuild only when a value actually changes, so this call also covers a
            // tap that leaves both dates as they were.
            GenerateCalendar();
        }

        public void SetToday()
        {
            // DateTime.Today has no time of day, so the exact-equality checks on the cells can
            // match it.
            var now = DateTime.Today;
            SelectedStartDate = now;
            SelectedEndDate = now;
            // Set after the dates, so the last rebuild shows the month that contains them.
            CurrentMonthYear = now;
        }

        #endregion
    }
}
