/*
 * A collapsible settings section: tapping the header flips IsExpanded, runs the optional command,
 * shows or hides the body and fades it in. The body view is built from BodyContentTemplate each
 * time that property changes, replacing any earlier body, and GetBodyContent hands that built view
 * back. The body starts hidden, and only the tap handler changes its visibility.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingGroupControl : ContentView
    {
        /// <summary>
        /// Two-way, so a toggle made by a tap flows back to a bound source.
        /// </summary>
        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.CreateAttached(
                nameof(IsExpanded),
                typeof(bool),
                typeof(SettingGroupControl),
                false,
                BindingMode.TwoWay);

        public static readonly BindableProperty TitleProperty =
            BindableProperty.CreateAttached(
                nameof(Title),
                typeof(string),
                typeof(SettingGroupControl),
                string.Empty,
                BindingMode.OneWay);

        /// <summary>
        /// Setting this template builds the body at once through the change callback below.
        /// </summary>
        public static readonly BindableProperty BodyContentTemplateProperty =
            BindableProperty.CreateAttached(
                nameof(BodyContentTemplate),
                typeof(DataTemplate),
                typeof(SettingGroupControl),
                default(DataTemplate),
                BindingMode.TwoWay,
                propertyChanged: ContentBodyTemplatePropertyChanged);

        public static readonly BindableProperty OnExpandChangedCommandProperty =
            BindableProperty.CreateAttached(
                nameof(OnExpandChangedCommand),
                typeof(Command),
                typeof(SettingGroupControl),
                default(Command),
                BindingMode.OneWay);

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool) GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public DataTemplate BodyContentTemplate
        {
            get => (DataTemplate) GetValue(BodyContentTemplateProperty);
            set => SetValue(BodyContentTemplateProperty, value);
        }

        public Command OnExpandChangedCommand
        {
            get => (Command) GetValue(OnExpandChangedCommandProperty);
            set => SetValue(OnExpandChangedCommandProperty, value);
        }

        public SettingGroupControl()
        {
            InitializeComponent();
            Init();
        }

        void Init()
        {
            // The body stays hidden until the first header tap, whatever IsExpanded holds at
            // construction.
            BodyContentView.IsVisible = false;
        }

        static void ContentBodyTemplatePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            SettingGroupControl instance = (SettingGroupControl) bindable;

            var bodyContentTemplate = instance.BodyContentTemplate;

            if (bodyContentTemplate != null)
            {
                // The template's root must be a View, or this cast throws.
                var bodyView = (View) bodyContentTemplate.CreateContent();
                instance.BodyContentView.Content = bodyView;
            }
            else
            {
                instance.BodyContentView.Content = null;
            }
        }

        void HeaderContent_OnTapped(object sender, EventArgs e)
        {
            // Opacity drops to 0 only when about to expand, so the fade below starts from
            // transparent.
            if (!IsExpanded)
            {
                BodyContentView.Opacity = 0;
            }

            IsExpanded = !IsExpanded;
            // The command runs after the flag flips, so it observes the new state, and receives
            // null as its parameter.
            OnExpandChangedCommand?.Execute(null);

            BodyContentView.IsVisible = IsExpanded;
            // The fade runs on every tap; when collapsing, the body is already invisible, so
            // nothing is seen.
            BodyContentView.FadeTo(1, 400, Easing.SpringOut);
        }

        public View GetBodyContent()
        {
            // Null when no template has been set, or after the template was set to null.
            return BodyContentView?.Content;
        }
    }
}
