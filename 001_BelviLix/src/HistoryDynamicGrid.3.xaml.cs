/*
 * A custom view that passes item data and layout settings to an inner collection view declared in
 * its XAML part. Setting DynamicItems replaces that collection view's items source, and setting
 * ItemRowSpacing replaces its items layout; the style, height and label-value spacing properties
 * are only stored as bindable values here.
 */
using System.Collections;

namespace BelviLix;

public partial class HistoryDynamicGrid
{
    public static readonly BindableProperty LabelStyleProperty = BindableProperty.Create(nameof(LabelStyle), typeof(Style), typeof(HistoryDynamicGrid));
    public static readonly BindableProperty ValueStyleProperty = BindableProperty.Create(nameof(ValueStyle), typeof(Style), typeof(HistoryDynamicGrid));
    public static readonly BindableProperty LabelHeightProperty = BindableProperty.Create(nameof(LabelHeight), typeof(double), typeof(HistoryDynamicGrid), -1d);
    public static readonly BindableProperty ValueHeightProperty = BindableProperty.Create(nameof(ValueHeight), typeof(double), typeof(HistoryDynamicGrid), -1d);
    public static readonly BindableProperty LabelValueSpacingProperty = BindableProperty.Create(nameof(LabelValueSpacing), typeof(double), typeof(HistoryDynamicGrid), 0d);
    /// <summary>
    /// Each change builds a fresh vertical LinearItemsLayout rather than editing the current one,
    /// so setting 8 yields 8-unit gaps between items, and any earlier layout object is discarded.
    /// </summary>
    public static readonly BindableProperty ItemRowSpacingProperty = BindableProperty.Create(nameof(ItemRowSpacing), typeof(double), typeof(HistoryDynamicGrid), 0d,
        propertyChanged: (b, o, n) => (b as HistoryDynamicGrid).CKCollectionView_Items_GroupedLabelValuesDynamically.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = (double)n });
    public static readonly BindableProperty DynamicItemsProperty = BindableProperty.Create(nameof(DynamicItems), typeof(IList), typeof(HistoryDynamicGrid),
        propertyChanged: DynamicItemsPropertyChanged_Handler);

    /// <summary>
    /// Setter-only wrappers: values can be assigned from XAML or code, but reading them back needs
    /// GetValue with the matching property.
    /// </summary>
    public Style LabelStyle { set => SetValue(LabelStyleProperty, value); }
    public Style ValueStyle { set => SetValue(ValueStyleProperty, value); }
    public double LabelHeight { set => SetValue(LabelHeightProperty, value); }
    public double ValueHeight { set => SetValue(ValueHeightProperty, value); }
    public double LabelValueSpacing { set => SetValue(LabelValueSpacingProperty, value); }
    public double ItemRowSpacing { set => SetValue(ItemRowSpacingProperty, value); }

    /// <summary>
    /// A null value clears the inner items source.
    /// </summary>
    private static void DynamicItemsPropertyChanged_Handler(BindableObject bindable, object oldValue, object newValue) => (bindable as HistoryDynamicGrid).CKCollectionView_Items_GroupedLabelValuesDynamically.ItemsSource = newValue as IList;
    public IList DynamicItems { set => SetValue(DynamicItemsProperty, value); }

    public HistoryDynamicGrid()
	{
		// Assigns the inner collection view that both change callbacks dereference.
		InitializeComponent();
	}
}
