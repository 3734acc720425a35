using Xamarin.Forms;
using System.Collections;
using BelviLix.Data;
using System;
using System.Linq;
using System.Collections.Generic;

namespace BelviLix
{
    /// <summary>
    /// Represents a control that by passing DynamicItems list, creates views which automaticaly created its style and layout based on values in List
    /// </summary>
    public partial class HistoryDynamicGrid : CKGrid
    {
        /// <summary>
        /// Gets or Sets LabelStyle
        /// </summary>
        public Style LabelStyle
        {
            get { return (Style)GetValue(LabelStyleProperty); }
            set { SetValue(LabelStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets ValueStyle
        /// </summary>
        public Style ValueStyle
        {
            get { return (Style)GetValue(ValueStyleProperty); }
            set { SetValue(ValueStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets LabelHeight. By default 16
        /// </summary>
        public double LabelHeight
        {
            get { return (double)GetValue(LabelHeightProperty); }
            set { SetValue(LabelHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets ValueHeight
        /// </summary>
        public double ValueHeight
        {
            get { return (double)GetValue(ValueHeightProperty); }
            set { SetValue(ValueHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets LabelValueSpacing. By default 10
        /// </summary>
        public double LabelValueSpacing
        {
            get { return (double)GetValue(LabelValueSpacingProperty); }
            set { SetValue(LabelValueSpacingProperty, value); }
        }

        /// <summary>
        /// Gets or sets ItemRowSpacing
        /// </summary>
        public double ItemRowSpacing
        {
            get { return (double)GetValue(ItemRowSpacingProperty); }
            set { SetValue(ItemRowSpacingProperty, value); }
        }

        /// <summary>
        /// Rebuilds the whole layout each time DynamicItems changes. A null or empty list clears
        /// the previous rows, columns and children and leaves the grid empty.
        /// </summary>
        private static void DynamicItemsPropertyChanged_Handler(BindableObject bindable, object oldValue, object newValue)
        {
            HistoryDynamicGrid control = bindable as HistoryDynamicGrid;
            if (control == null)
                return;

            // The bindable property is registered as IList<DynamicItem>. A list that is not also
            // that generic type is treated like null here.
            IList<DynamicItem> newList = newValue as IList<DynamicItem>;

            // clear old data
            control.Children.Clear();
            control.RowDefinitions.Clear();
            control.ColumnDefinitions.Clear();

            if (newList == null)
                return;

            if (newList == null || !newList.Any())
                return;

            // create new layout
            var itemGridLength = new GridLength(0.5, GridUnitType.Star);
            control.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = itemGridLength
            });
            control.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = itemGridLength
            });

            // row count divide number of items by 2 if will be some empty space we ignore it
            int rowsCount = (int)Math.Ceiling(newList.Count / 2.0);

            // Each pair of items takes four grid rows: caption, caption-to-value spacing, value
            // (Auto, so long text can grow), and the gap before the next pair. For example, 5
            // items give 3 pairs and 3*4 - 1 = 11 rows.
            for (int i = 0; i < rowsCount; i++)
            {
                control.RowDefinitions.Add(new RowDefinition
                {
                    Height = new GridLength(control.LabelHeight)
                });

                control.RowDefinitions.Add(new RowDefinition
                {
                    Height = new GridLength(control.LabelValueSpacing)
                });

                control.RowDefinitions.Add(new RowDefinition
                {
                    Height = GridLength.Auto
                });

                // The last pair gets no trailing gap, so the grid ends right at the last value.
                if (i != rowsCount - 1)
                {
                    control.RowDefinitions.Add(new RowDefinition
                    {
                        Height = new GridLength(control.ItemRowSpacing)
                    });
                }
            }

            for (int i = 0, length = newList.Count; i < length; i++)
            {
                DynamicItem item = newList[i];

                // calculate row, col
                int col = i % 2;
                // The stride of 4 must match the rows added per pair above. The value goes two
                // rows below its caption, skipping the spacing row. For example, item 3 lands in
                // column 1, rows 4 and 6. With an odd count, the last item's right-hand cell stays
                // empty.
                int rowStart = i / 2 * 4 + 0;
                int rowEnd = i / 2 * 4 + 2;

                // The font sizes are plain fields read only during a rebuild, so changing them
                // later leaves existing labels as they are. The explicit FontSize is a local value
                // and takes precedence over any font size in the style. LineHeight is LabelHeight
                // over LabelFontSize, truncated to two decimals: 16 / 14 = 1.1428… gives 1.14.
                var label = new Label
                {
                    Style = control.LabelStyle,
                    FontSize = control.LabelFontSize,
                    HeightRequest = control.LabelHeight,
                    LineHeight = (int)(control.LabelHeight / control.LabelFontSize * 100.0) / 100.0,
                    Text = item.Label
                };
                control.Children.Add(label, col, rowStart);

                var value = new Label
                {
                    Style = control.ValueStyle,
                    FontSize = control.ValueFontSize,
                    Text = item.Value
                };
                control.Children.Add(value, col, rowEnd);
            }

            // Rows and children were changed in bulk, so a new layout pass is requested.
            control.ForceLayout();
        }

        /// <summary>
        /// Gets or Sets DynamicItems
        /// </summary>
        public IList DynamicItems
        {
            // Values set here must also be IList<DynamicItem>, the type the bindable property is
            // registered with.
            get { return (IList)GetValue(DynamicItemsProperty); }
            set { SetValue(DynamicItemsProperty, value); }
        }

        /// <summary>
        /// Default LabelFontSize
        /// </summary>
        public double LabelFontSize = 14.0;

        /// <summary>
        /// Default ValueFontSize
        /// </summary>
        public double ValueFontSize = 16.0;


        #region Statics


        #region LabelStyleProperty
        /// <summary>
        /// Identifies the <see cref="LabelStyleProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LabelStyleProperty = BindableProperty.Create("LabelStyle", typeof(Style), typeof(HistoryDynamicGrid), null, BindingMode.OneWay,
            defaultValueCreator: bindable => new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = Colors.TextGray1_40Alpha
                    },
                    new Setter
                    {
                        Property = Label.FontFamilyProperty,
                        Value = Fonts.SFProDisplayMedium
                    }
                }
            });
        #endregion

        #region ValueStyleProperty
        /// <summary>
        /// Identifies the <see cref="ValueStyleProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ValueStyleProperty = BindableProperty.Create("ValueStyle", typeof(Style), typeof(HistoryDynamicGrid), null, BindingMode.OneWay,
            defaultValueCreator: bindable => new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = Colors.TextGray1
                    },
                    new Setter
                    {
                        Property = Label.FontFamilyProperty,
                        Value = Fonts.SFProDisplayRegular
                    }
                }
            });
        #endregion
        #region LabelHeightProperty
        /// <summary>
        /// Identifies the <see cref="LabelHeightProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LabelHeightProperty = BindableProperty.Create("LabelHeight", typeof(double), typeof(HistoryDynamicGrid), DefaultLabelHeight, BindingMode.OneWay);
        #endregion

        #region ValueHeightProperty
        /// <summary>
        /// Identifies the <see cref="ValueHeightProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ValueHeightProperty = BindableProperty.Create("ValueHeight", typeof(double), typeof(HistoryDynamicGrid), DefaultValueHeight, BindingMode.OneWay);
        #endregion

        #region LabelValueSpacingProperty
        /// <summary>
        /// Identifies the <see cref="LabelValueSpacingProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LabelValueSpacingProperty = BindableProperty.Create("LabelValueSpacing", typeof(double), typeof(HistoryDynamicGrid), DefaultLabelValueSpacing, BindingMode.OneWay);
        #endregion

        #region ItemRowSpacingProperty
        /// <summary>
        /// Identifies the <see cref="ItemRowSpacingProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ItemRowSpacingProperty = BindableProperty.Create("ItemRowSpacing", typeof(double), typeof(HistoryDynamicGrid), DefaultItemRowSpacing, BindingMode.OneWay);
        #endregion

        #region DynamicItemsProperty
        /// <summary>
        /// Identifies the <see cref="DynamicItemsProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DynamicItemsProperty = BindableProperty.Create("DynamicItems", typeof(IList<DynamicItem>), typeof(HistoryDynamicGrid), default(IList<DynamicItem>), BindingMode.OneWay, null, DynamicItemsPropertyChanged_Handler);
        #endregion
        #endregion

        /// <summary>
        /// These are constants, so the bindable properties declared above can use them as defaults
        /// regardless of declaration order.
        /// </summary>
        private const double DefaultLabelHeight = 16.0;
        private const double DefaultValueHeight = 19;
        private const double DefaultLabelValueSpacing = 10;
        private const double DefaultItemRowSpacing = 20;

        /// <summary>
        /// Initializes a new instance of the <see cref="BelviLix.HistoryDynamicGrid"/> class.
        /// </summary>
        public HistoryDynamicGrid()
        {
            InitializeComponent();
        }
    }
}
