/*
 * Draws a donut chart into the renderer's native layer from a CKPieChart's Items whenever its
 * width, height or Items change. Each redraw strips every sublayer, then adds one filled wedge per
 * item in ascending value order and a percentage label on wedges wider than 36 degrees. Last comes
 * a white disc of half the radius over the centre, which turns the pie into a ring.
 */
using System;
using System.Linq;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using BelviLix.Mobile.iOS.SDK;
using SignaturePad.Forms;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
	public class CKPieChartRenderer : ViewRenderer
	{
		public CKPieChartRenderer()
		{
		}

		/// <summary>
		/// Height, width and Items changes all trigger the same full redraw; other properties leave
		/// the drawing as it is.
		/// </summary>
		protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			switch (e.PropertyName)
			{
				case nameof(VisualElement.Height):
				case nameof(VisualElement.Width):
				case nameof(CKPieChart.Items):
					DrawPie();
					break;
			}
		}

		void DrawPie()
		{
			// This clears every sublayer, not only ones this method added. It runs before the size
			// check, so a view that shrinks below 1 point ends up blank.
			if (Layer.Sublayers != null && Layer.Sublayers.Any())
			{
				foreach (var layer in Layer.Sublayers)
				{
					layer.RemoveFromSuperLayer();
				}
			}

			if (Element.Height < 1 || Element.Width < 1 || !(Element is CKPieChart ckPieChart))
				return;

			var height = (float)Element.Height;
			var width = (float)Element.Width;
			float valuesSum = 0;

			if (ckPieChart != null && ckPieChart.Items != null)
			{
				// Slices are laid out smallest first, starting at angle 0 (the positive x axis)
				// and running clockwise on screen.
				var orderedItems = ckPieChart.Items.OrderBy(e => e.ItemValue).ToList();
				valuesSum = (float)orderedItems.Sum(e => e.ItemValue);

				var center = new CGPoint((int)width / 2, (int)height / 2);
				float radius = Math.Min(width / 2, height / 2);

				float previousPointOnCircle = 0;

				foreach (var item in orderedItems)
				{
					// A zero sum leaves each proportion at 1, so every item then gets a full
					// circle. Example: values 1 and 3 give sum 4 and proportions 0.25 and 0.75,
					// that is 90 and 270 degrees.
					float itemValueProportion = 1;
					if (valuesSum > 0)
						itemValueProportion = (float)item.ItemValue / valuesSum;

					float pointOnCircle = previousPointOnCircle + ConvertDegreeToRadian(360) * itemValueProportion;

					var path = new UIBezierPath();
					path.MoveTo(center);
					path.AddArc(center, radius, previousPointOnCircle, pointOnCircle, true);
					path.ClosePath();

					var shapeLayer = new CAShapeLayer
					{
						FillColor = item.ItemColor.ToCGColor(),
						Path = path.CGPath
					};

					Layer.AddSublayer(shapeLayer);

					// If the angle is wider than 36 degrees.
					if (pointOnCircle - previousPointOnCircle > ConvertDegreeToRadian(36))
					{
						// Text
						var valueRate = itemValueProportion * 100;
						// This truncates rather than rounds, so a third shows as "33%" and the
						// labels need not add up to 100.
						string text = ((int)valueRate).ToString() + "%";

						var textFontSize = 12;
						var font = Fonts.SFProDisplaySemibold;
						var fontColor = Color.White;

						var textLayer = new CATextLayer
						{
							String = text,
							ForegroundColor = fontColor.ToCGColor(),
						};
						textLayer.SetFont(font);
						textLayer.FontSize = textFontSize;

						var stringAttr = new UIStringAttributes { Font = UIFont.FromName(font, textFontSize) };
						var nsText = new NSString(text);
						var textSize = nsText.GetSizeUsingAttributes(stringAttr);

						// The label is centred on the slice's bisector at 80% of the radius,
						// inside the visible ring between the white disc at 50% and the outer
						// edge.
						var textAngle = previousPointOnCircle + (pointOnCircle - previousPointOnCircle) / 2;
						var lineLength = 0.8f * radius;
						var x = lineLength * Math.Cos(textAngle);
						var y = lineLength * Math.Sin(textAngle);

						var textxValue = center.X + (nfloat)x;
						var textyValue = center.Y + (nfloat)y;

						textLayer.Position = new CGPoint(textxValue, textyValue);
						textLayer.Bounds = new CGRect(0, 0, textSize.Width, textSize.Height); 
						Layer.AddSublayer(textLayer);
					}

					previousPointOnCircle = pointOnCircle;
				}

				var circlePath = new UIBezierPath();
				circlePath.MoveTo(center);
				// The disc is added after the wedges so it sits above them and hides the inner
				// half of each.
				circlePath.AddArc(center, radius * 0.5f, 0, 360, true);
				circlePath.ClosePath();

				var circleShapeLayer = new CAShapeLayer
				{
					FillColor = Color.White.ToCGColor(),
					Path = circlePath.CGPath
				};

				Layer.AddSublayer(circleShapeLayer);
			}
		}

		float ConvertDegreeToRadian(float angle)
		{
			return (float)((Math.PI * angle) / 180.0);
		}
	}
}
