/*
 * Grid-based pie chart control exposing a one-way bindable Items list of ChartItem values, with
 * its layout built by the compiled XAML loaded in the constructor.
 */
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CKPieChartWithLabels : CKGrid
	{
		public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(
				propertyName: "Items",
				returnType: typeof(List<ChartItem>),
				declaringType: typeof(CKPieChartWithLabels),
				defaultValue: new List<ChartItem>(),
				defaultBindingMode: BindingMode.OneWay);

		public List<ChartItem> Items
		{
			get { return (List<ChartItem>)GetValue(ItemsProperty); }
			// Assigning a different list notifies bindings; changing the current list in place
			// does not.
			set { SetValue(ItemsProperty, value); }
		}

		public CKPieChartWithLabels()
		{
			InitializeComponent();
		}
	}
}
