using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;
using Path = Microsoft.Maui.Controls.Shapes.Path;

namespace BelviLix
{
	public class CKPieChartMAUI : GraphicsView, IDrawable
	{
		private const float ChartLabelFontSize = 16; // absolute value
		private static IFont ChartLabelFont;

		public static readonly BindableProperty ItemsProperty = BindableProperty.Create(nameof(Items), typeof(List<ChartItem>), typeof(CKPieChartMAUI), null, propertyChanged:(bindable, oldValue, newValue) =>{
			if ((oldValue == newValue) || (bindable is not CKPieChartMAUI chart))
				return;
				 
			chart.Items = newValue as List<ChartItem>;

		});

		public List<ChartItem> Items
		{
			set
			{
				CalculationTokenSource?.Cancel();
				CalculationTokenSource = new CancellationTokenSource();
				 
				var chart = new PieChartElement(value, ChartLabelFont, ChartLabelFontSize);
				var token = CalculationTokenSource.Token;
				Task.Run(function: async () =>
				{
					try
					{
						var newElement = await chart.Calculate(token);

						if (newElement is null)
							return;

						await Task.Delay(20, token);

						Dispatcher.Dispatch(() =>
						{
							if (!token.IsCancellationRequested)
								ChartElements = newElement;
						});
					}
					catch (Exception ex)
					{
						_ = ex;
					}
				});
			}
		}

		private CancellationTokenSource CalculationTokenSource;

		public CKPieChartMAUI()
		{
			Drawable = this;
		}

		static CKPieChartMAUI()
		{
			try
			{
				ChartLabelFont = new Microsoft.Maui.Graphics.Font(Microsoft.Maui.Font.SystemFontOfSize(ChartLabelFontSize).Family);
			}
			catch(Exception e)
			{

			}
		}

		static readonly BindableProperty ChartElementsProperty = BindableProperty.Create(nameof(ChartElements), typeof(PieChartElement), typeof(CKPieChartMAUI), null,
			 propertyChanged: (bindable, oldValue, newValue) =>{
				 if ((oldValue == newValue) || (bindable is not CKPieChartMAUI chart))
				 {
					 return;
				 }

				   chart.InvalidateMeasure();
				   chart.Invalidate();
			 });

		private PieChartElement ChartElements
		{
			set
			{
				SetValue(ChartElementsProperty, value);
			}
		}

		protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
		  
			base.OnPropertyChanged(propertyName);
		}

		
		 
		public void Draw(ICanvas canvas, RectF dirtyRect)
		{
			if (this.Width < 0 || this.Height < 0)
				return;

			try
			{
				(GetValue(ChartElementsProperty) as PieChartElement)?.Draw(canvas, dirtyRect);
			}
			catch (Exception ex)
			{
				_ = ex;

#if !DEBUG
		        throw;
#endif
			}
		}
		 
	}
}
