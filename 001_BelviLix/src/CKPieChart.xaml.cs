/*
 * A pie chart grid holding a bindable list of chart items. On each size change it requests a
 * square-leaning size worked out from its current width and height.
 */
using Xamarin.Forms;
using BelviLix.Common;
using System;
using System.Collections.Generic;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CKPieChart : CKGrid
    {
        /// <summary>
        /// The default list is created once for the property, so every chart left at its default
        /// shares that same instance.
        /// </summary>
        public static readonly BindableProperty ItemsProperty = BindableProperty.Create(nameof(Items), typeof(List<ChartItem>), typeof(CKPieChart), new List<ChartItem>(), BindingMode.TwoWay);
        public List<ChartItem> Items
        {
            get { return (List<ChartItem>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public CKPieChart()
        {
            InitializeComponent();
            this.SizeChanged += CKPieChart_SizeChanged;
        }

        private void CKPieChart_SizeChanged(object sender, EventArgs e)
        {
            // Height follows width, then width is capped at height. For example, 300 wide by 200
            // tall requests height 300 and width 200.
            this.HeightRequest = this.Width;
            if (this.Width > this.Height)
            {
                this.WidthRequest = this.Height;
            }
            else
            {
                this.WidthRequest = this.Width;
            }
        }
    }
}
