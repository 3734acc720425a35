/*
 * Turns a tappable header into a collapsible body whose content is built from a DataTemplate. The
 * body starts hidden, and each header tap flips IsExpanded, shows or hides the body and fades it
 * in, unless ExpandedAlways has pinned it open. A change to either BodyContentTemplate or
 * BodyContentBindingContext rebuilds the body from the template set at that moment, so the two may
 * be assigned in either order.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpandableItemControl
    {
        /// <summary>
        /// Defaults to false, which matches the body being hidden in Init; two-way, so a tap
        /// written back here can reach a bound source.
        /// </summary>
        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.CreateAttached
            (
                nameof(IsExpanded),
                typeof(bool),
                typeof(ExpandableItemControl),
                false,
                BindingMode.TwoWay
            );

        public static readonly BindableProperty ExpandedAlwaysProperty =
            BindableProperty.CreateAttached
            (
                nameof(ExpandedAlways),
                typeof(bool),
                typeof(ExpandableItemControl),
                false,
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldval, newval) =>
                {
                    // Only a change to true acts; setting it back to false leaves the body open
                    // until a tap collapses it.
                    if (bindable is ExpandableItemControl batchItem &&
                        newval is bool val && val)
                    {
                        batchItem.IsExpanded = true;
                        batchItem.BodyContentView.IsVisible = true;
                    }
                });

        public static readonly BindableProperty TitleProperty =
            BindableProperty.CreateAttached
            (
                nameof(Title),
                typeof(string),
                typeof(ExpandableItemControl),
                string.Empty);

        public static readonly BindableProperty BodyContentTemplateProperty =
            BindableProperty.CreateAttached
            (
                nameof(BodyContentTemplate),
                typeof(DataTemplate),
                typeof(ExpandableItemControl),
                null,
                BindingMode.TwoWay,
                propertyChanged: ContentBodyTemplatePropertyChanged
            );

        /// <summary>
        /// A change of this property or of BodyContentTemplate builds the body, from whatever
        /// template is set at that moment.
        /// </summary>
        public static readonly BindableProperty BodyContentBindingContextProperty =
           BindableProperty.CreateAttached
           (
               nameof(BodyContentBindingContext),
               typeof(object),
               typeof(ExpandableItemControl),
               null,
               propertyChanged: ContentBodyTemplatePropertyChanged
           );

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public bool ExpandedAlways
        {
            get => (bool)GetValue(ExpandedAlwaysProperty);
            set => SetValue(ExpandedAlwaysProperty, value);
        }

        public DataTemplate BodyContentTemplate
        {
            get => (DataTemplate)GetValue(BodyContentTemplateProperty);
            set => SetValue(BodyContentTemplateProperty, value);
        }

        public object BodyContentBindingContext
        {
            get => GetValue(BodyContentBindingContextProperty);
            set => SetValue(BodyContentBindingContextProperty, value);
        }

        /// <summary>
        /// The body is hidden after InitializeComponent, and BindingContext is then set to the
        /// control itself so its own bindings read its properties.
        /// </summary>
        public ExpandableItemControl()
        {
            InitializeComponent();
            Init();
            BindingContext = this;
        }

        void Init()
        {
            BodyContentView.IsVisible = false;
        }

        /// <summary>
        /// Each call creates fresh content from the template rather than reusing the old view; with
        /// no template the body is emptied.
        /// </summary>
        static void ContentBodyTemplatePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var obj = (ExpandableItemControl)bindable;

            if (obj.BodyContentTemplate is DataTemplate template)
            {
                var content = (View)template.CreateContent();

                // A null context is skipped, so BodyContentView keeps whatever context it had
                // before, either inherited or set by an earlier call.
                if (obj.BodyContentBindingContext != null)
                {
                    obj.BodyContentView.BindingContext = obj.BodyContentBindingContext;
                }

                obj.BodyContentView.Content = content;
            }
            else
            {
                obj.BodyContentView.Content = null;
            }
        }

        void HeaderContent_OnTapped(object sender, EventArgs e)
        {
            // While pinned open, taps neither collapse the body nor replay the fade.
            if (ExpandedAlways)
            {
                return;
            }

            // Opacity is reset only when about to expand, so the fade below runs from 0 to 1 over
            // 400 ms as the body appears.
            if (!IsExpanded)
            {
                BodyContentView.Opacity = 0;
            }

            IsExpanded = !IsExpanded;
            BodyContentView.IsVisible = IsExpanded;
            BodyContentView.FadeTo(1, 400, Easing.SpringOut);
        }

        public View GetBodyContent()
        {
            // Returns the view last built from the template, or null if no template has been
            // applied.
            return BodyContentView?.Content;
        }
    }
}
