/*
 * Defines one side-menu row as a XAML content view. Its icon, icon colour, text, notification
 * count, badge and arrow visibility, and tap command are bindable properties, so a menu page can
 * set each row through bindings. Every CLR property only reads or writes its BindableProperty, so
 * bindings and code always see the same value.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// One row of the side menu: icon, text, an optional notification count and arrow; a tap runs ClickCommand.
    /// </summary>
    public partial class SideMeniItemControl : ContentView
    {
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(SideMeniItemControl));
        /// <summary>
        /// The icon colour starts at Color.Default. The other properties start at their type's
        /// default, so text, icon and command are null, the count is 0 and both flags are false.
        /// </summary>
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(SideMeniItemControl), Color.Default);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SideMeniItemControl));
        public static readonly BindableProperty NumberOfNotificationProperty = BindableProperty.Create(nameof(NumberOfNotification), typeof(int), typeof(SideMeniItemControl));
        /// <summary>
        /// The count's visibility is a separate property: a count of 0 does not hide the badge by
        /// itself in this code.
        /// </summary>
        public static readonly BindableProperty IsNumberOfNotificationVisibleProperty = BindableProperty.Create(nameof(IsNumberOfNotificationVisible), typeof(bool), typeof(SideMeniItemControl));
        public static readonly BindableProperty IsArrowVisibleProperty = BindableProperty.Create(nameof(IsArrowVisible), typeof(bool), typeof(SideMeniItemControl));
        public static readonly BindableProperty ClickCommandProperty = BindableProperty.Create(nameof(ClickCommand), typeof(ICommand), typeof(SideMeniItemControl));

        public string Icon { get => (string)GetValue(IconProperty); set => SetValue(IconProperty, value); }
        public Color IconColor { get => (Color)GetValue(IconColorProperty); set => SetValue(IconColorProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public int NumberOfNotification { get => (int)GetValue(NumberOfNotificationProperty); set => SetValue(NumberOfNotificationProperty, value); }
        public bool IsNumberOfNotificationVisible { get => (bool)GetValue(IsNumberOfNotificationVisibleProperty); set => SetValue(IsNumberOfNotificationVisibleProperty, value); }
        public bool IsArrowVisible { get => (bool)GetValue(IsArrowVisibleProperty); set => SetValue(IsArrowVisibleProperty, value); }
        public ICommand ClickCommand { get => (ICommand)GetValue(ClickCommandProperty); set => SetValue(ClickCommandProperty, value); }

        /// <summary>
        /// InitializeComponent builds the row's XAML-defined layout.
        /// </summary>
        public SideMeniItemControl() => InitializeComponent();
    }
}
