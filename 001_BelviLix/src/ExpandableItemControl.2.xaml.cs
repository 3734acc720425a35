/*
 * An expandable item whose write-only properties push values straight into its XAML children:
 * HeaderContent holds the title and expanded state, and BodyContent holds the body. Construction
 * loads the XAML first, and Init then subscribes to the header's taps.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class ExpandableItemControl
    {
        public string Title { set => HeaderContent.Title = value; }

        public bool IsExpanded { set => HeaderContent.IsExpanded = value; }

        /// <summary>
        /// When this is true, Frame is hidden. When it is false, Frame is shown.
        /// </summary>
        public bool ExpandedAlways { set => Frame.IsVisible = !value;}


        /// <summary>
        /// Only BodyContent's visibility changes here, shown for a non-null template and hidden for
        /// null. The template itself is not assigned to BodyContent.
        /// </summary>
        public DataTemplate BodyContentTemplate { set => BodyContent.IsVisible = value != null; }

        public object BodyContentBindingContext
        {
            set => BodyContent.BindingContext = value;
        }

        public ExpandableItemControl()
        {
            InitializeComponent();

            Init();
        }

        private void Init()
        {
            // Each tap flips the header's current IsExpanded, so two taps bring it back to where
            // it started.
            HeaderContent.Tapped += (sender, args) => HeaderContent.IsExpanded = !HeaderContent.IsExpanded;
        }
        
        public static readonly BindableProperty ContentBodyTemplateProperty =
            BindableProperty.Create("ContentBodyTemplate", typeof(DataTemplate), typeof(ExpandableItemControl), propertyChanged: ContentBodyTemplatePropertyChanged);

        private static void ContentBodyTemplatePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // The pattern check ignores null, so clearing the bindable property leaves
            // BodyContent's visibility unchanged.
            if (newvalue is DataTemplate newDataTemplate)
                (bindable as ExpandableItemControl).BodyContentTemplate = newDataTemplate;
        }

        private void HeaderContent_OnTapped(object sender, EventArgs e)
        {
            HeaderContent.IsExpanded = !HeaderContent.IsExpanded;
        }
    }
}
