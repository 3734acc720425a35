/*
 * Shows SelectedTime on three pickers in 12-hour form: hours 1 to 12, minutes 00 to 59, and AM or
 * PM. Data flows from SelectedTime to the pickers: its change callback calls SetPickersValue,
 * which looks up the matching hour and minute strings. The constructor must fill the picker item
 * lists before the first SelectedTime assignment, because the lookup reads them. MinimumTime and
 * Title are stored but not applied here.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CKTime : Frame
    {
        public CKTime()
        {
            PropertyChanged += CKTime_PropertyChanged;
            InitializeComponent();

            SetPickersItemSource();
            // 12 hours differs from the default of 0, so the change callback runs and the pickers
            // show 12:00 PM.
            SelectedTime = TimeSpan.FromHours(12);
        }

        #region Reactive properties

        private void CKTime_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Title):
                case nameof(SelectedTime):
                    break;
            }
        }

        private void SetPickersValue(TimeSpan value)
        {
            if (value != null)
            {
                var hour = value.Hours;
                var min = value.Minutes;

                // Converts the 0–23 hour to 12-hour form: 13:05 shows 1, 05, PM; 0:30 shows 12,
                // 30, AM; 12:00 stays 12 with PM.
                if (value.Hours > 12)
                    hour = value.Hours - 12;
                else if (value.Hours == 0)
                    hour = 12;

                // Each item is parsed back to a number, so "05" matches minute 5. First throws
                // when nothing matches, e.g. for a negative TimeSpan, whose Hours is below zero.
                var hourString = (from h in HoursPicker.ItemsSource.Cast<string>()
                                   where int.Parse(h) == hour
                                   select h).First();

                var minuteString = (from m in MinutesPicker.ItemsSource.Cast<string>()
                                    where int.Parse(m) == min
                                    select m).First();

                HoursPicker.SelectedItem = hourString;
                MinutesPicker.SelectedItem = minuteString;
                // ItemsSource holds AM at index 0 and PM at index 1; any hour from 12 up picks PM.
                AmPmPicker.SelectedItem = AmPmPicker.ItemsSource[value.Hours >= 12 ? 1 : 0];
            }
        }

        #region BindableProperties

        /// <summary>
        /// Whenever the hour or minute picker changes, the AM/PM choice is kept.
        /// </summary>
        private void TimePickers_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private readonly static BindableProperty SelectedTimeProperty = BindableProperty.Create(propertyName: nameof(SelectedTime), returnType: typeof(TimeSpan), declaringType: typeof(CKTime), defaultValue: TimeSpan.FromHours(0), propertyChanged: OnSelectedTimeChanged);

        /// <summary>
        /// This runs only when the value changes, so setting SelectedTime to its current value
        /// leaves the pickers as they are.
        /// </summary>
        private static void OnSelectedTimeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var time = (CKTime)bindable;
            time.SetPickersValue((TimeSpan)newValue);
        }

        public TimeSpan SelectedTime
        {
            get { return (TimeSpan)GetValue(SelectedTimeProperty); }
            set { SetValue(SelectedTimeProperty, value); }
        }

        private readonly static BindableProperty MinimumTimeProperty = BindableProperty.Create(propertyName: nameof(MinimumTime), returnType: typeof(TimeSpan?), declaringType: typeof(CKTime));

        public TimeSpan? MinimumTime
        {
            get { return (TimeSpan?)GetValue(MinimumTimeProperty); }
            set { SetValue(MinimumTimeProperty, value); }
        }


        private readonly static BindableProperty TitleProperty = BindableProperty.Create(propertyName: nameof(Title), returnType: typeof(string), declaringType: typeof(CKTime));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        #endregion


        #endregion
        #region Methods

        private void SetPickersItemSource()
        {
            var hours = new string[12];
            var minutes = new string[60];

            for (int i = 0; i < hours.Length; i++)
            {
                hours[i] = (i + 1).ToString();
            }

            for (int i = 0; i < minutes.Length; i++)
            {
                // Single-digit minutes get a leading zero, e.g. 7 becomes "07".
                minutes[i] = i <= 9 ? "0" + i.ToString() : i.ToString();
            }

            HoursPicker.ItemsSource = hours;
            MinutesPicker.ItemsSource = minutes;
            AmPmPicker.ItemsSource = new string[] { "AM", "PM" };
            AmPmPicker.SelectedIndex = 0;
            HoursPicker.SelectedIndex = 0;
            MinutesPicker.SelectedIndex = 0;

            HoursPicker.PropertyChanged += TimePickers_PropertyChanged;
            MinutesPicker.PropertyChanged += TimePickers_PropertyChanged;

            // lastIndex is 1, the PM entry; the hour and minute indexes were just set to 0, so AM
            // stays selected here.
            var lastIndex = AmPmPicker.Items.Count - 1;
            if ((HoursPicker.SelectedIndex == lastIndex) || (MinutesPicker.SelectedIndex == lastIndex))
            {
                AmPmPicker.SelectedIndex = lastIndex;
            }
        }

        #endregion
    }
}
