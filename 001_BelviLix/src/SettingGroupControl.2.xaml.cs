/*
 * Makes a collapsible settings section. Tapping the header flips IsExpanded, rotates HeaderTick to
 * 180 when expanded or 0 when collapsed, and then runs OnExpandChangedCommand if one is bound.
 * Setting BodyContentTemplate triggers a static callback that creates the body view from the
 * template and gives BodyContent the control's current BindingContext. The CLR properties are
 * setters only, so the code reads state back through GetValue.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [ExcludeFromCodeCoverage]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingGroupControl : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(SettingGroupControl), string.Empty);
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create("IsExpanded", typeof(bool), typeof(SettingGroupControl), false);
        /// <summary>
        /// Registered under the name "BodyContentTemplate" to match the CLR wrapper, not the field
        /// name, which is the name bindings resolve against.
        /// </summary>
        public static readonly BindableProperty BodyContentProperty = BindableProperty.Create("BodyContentTemplate", typeof(DataTemplate), typeof(SettingGroupControl), propertyChanged: ContentBodyTemplatePropertyChanged);
        public static readonly BindableProperty OnExpandChangedCommandProperty = BindableProperty.Create("OnExpandChangedCommand", typeof(Command), typeof(SettingGroupControl));

        /// <summary>
        /// Setters only: callers can assign in XAML or code, while reads inside the control go
        /// through GetValue.
        /// </summary>
        public string Title { set { SetValue(TitleProperty, value); } }
        public bool IsExpanded { set { SetValue(IsExpandedProperty, value); } }
        public DataTemplate BodyContentTemplate { set { SetValue(BodyContentProperty, value); } }
        public Command OnExpandChangedCommand { set { SetValue(OnExpandChangedCommandProperty, value); } }

        public SettingGroupControl()
        {
            InitializeComponent();

            Init();
        }

        void Init()
        {
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += HeaderContent_OnTapped;
            // The tap recognizer is attached in code, so only HeaderContent reacts to taps, not
            // the body.
            HeaderContent.GestureRecognizers.Add(tapGestureRecognizer);
        }

        static void ContentBodyTemplatePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var element = bindable as SettingGroupControl;
            var template = newvalue as DataTemplate;

            // Assigned before Content, so the new view already has the control's BindingContext
            // available when it is attached.
            element.BodyContent.BindingContext = element.BindingContext;
            element.BodyContent.Content = template.CreateContent() as View;

            // Syncs the tick to the current state when content is built; for example, IsExpanded
            // true gives 180.
            element.HeaderTick.RotateTo((bool)element.GetValue(IsExpandedProperty) ? 180 : 0);
        }

        void HeaderContent_OnTapped(object sender, System.EventArgs e)
        {
            IsExpanded = !(bool)GetValue(IsExpandedProperty);
            // Reads back the value just written, so the rotation matches the new state; the bound
            // command then runs with a null parameter.
            HeaderTick.RotateTo((bool)GetValue(IsExpandedProperty) ? 180 : 0);

            ((ICommand)GetValue(OnExpandChangedCommandProperty))?.Execute(null);
        }
    }
}
