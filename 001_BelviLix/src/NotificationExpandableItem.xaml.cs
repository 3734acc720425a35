/*
 * A notification row that can expand. Each bindable property has a change callback that calls the
 * matching CLR setter, and that setter writes the value into a named XAML child: HeaderContent,
 * CheckContent or Frame1. So a binding reaches the child controls only through this chain.
 * Construction loads the XAML, then Init hides CheckContent and makes header taps toggle the
 * expanded state.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class NotificationExpandableItem
    {
        /// <summary>
        /// Bindable property change callbacks run only when the value actually changes. Because of
        /// this, the defaults here (false, and White further down) are never pushed into the
        /// children unless a different value is bound first.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(NotificationExpandableItem), false,
            propertyChanged: (bindable, oldValue, newValue) => ((NotificationExpandableItem)bindable).IsChecked = (bool)newValue);
        /// <summary>
        /// The new value is cast to Command without a check. A bound value of any other type would
        /// throw an InvalidCastException in this callback.
        /// </summary>
        public static readonly BindableProperty ToggleCheckCommandProperty = BindableProperty.Create(nameof(ToggleCheckCommand), typeof(Command), typeof(NotificationExpandableItem),
            propertyChanged: (bindable, oldValue, newValue) => ((NotificationExpandableItem)bindable).ToggleCheckCommand = (Command)newValue);
        public static readonly BindableProperty OnExpandingActionCommandProperty = BindableProperty.Create(nameof(OnExpandingActionCommand), typeof(Command), typeof(NotificationExpandableItem),
            propertyChanged: (bindable, oldValue, newValue) => ((NotificationExpandableItem)bindable).OnExpandingActionCommand = (Command)newValue);
        public static readonly BindableProperty FrameBackgroundColorProperty = BindableProperty.Create(nameof(FrameBackgroundColor), typeof(Color), typeof(NotificationExpandableItem), Color.White,
            propertyChanged: (bindable, oldValue, newValue) => ((NotificationExpandableItem)bindable).FrameBackgroundColor = (Color)newValue);

        public string Title { set => HeaderContent.Title = value; }

        public bool IsExpanded { set => HeaderContent.IsExpanded = value; }

        /// <summary>
        /// This setter does assign the template as BodyContent's ContentTemplate, so the body shows
        /// content built from the bound DataTemplate.
        /// </summary>
        public DataTemplate BodyContentTemplate { set => BodyContent.ContentTemplate = value; }

        public bool IsChecked
        {
            set => CheckContent.IsChecked = value;
        }

        public Command ToggleCheckCommand
        {
            set => CheckContent.Command = value;
        }

        public Command OnExpandingActionCommand
        {
            set => HeaderContent.OnExpandingActionCommand = value;
        }

        public Color FrameBackgroundColor
        {
            set => Frame1.BackgroundColor = value;
        }

        public NotificationExpandableItem()
        {
            InitializeComponent();

            Init();
        }

        private void Init()
        {
            // CheckContent starts hidden. This class never makes it visible again, even when
            // IsChecked or ToggleCheckCommand are set.
            CheckContent.IsVisible = false;

            // Every tap on the header flips IsExpanded. The OnExpandingActionCommand value is
            // handed to HeaderContent, and HeaderContent decides when it runs.
            HeaderContent.Tapped += (sender, args) => HeaderContent.IsExpanded = !HeaderContent.IsExpanded;
        }

        public static readonly BindableProperty ContentBodyTemplateProperty =
            BindableProperty.Create("ContentBodyTemplate", typeof(DataTemplate), typeof(NotificationExpandableItem), propertyChanged: ContentBodyTemplatePropertyChanged);

        private static void ContentBodyTemplatePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null or non-template value is ignored, so the body keeps its previous template.
            if (newvalue is DataTemplate newDataTemplate)
                (bindable as NotificationExpandableItem).BodyContentTemplate = newDataTemplate;
        }

        private void HeaderContent_OnTapped(object sender, EventArgs e)
        {
            HeaderContent.IsExpanded = !HeaderContent.IsExpanded;
        }
    }
}
