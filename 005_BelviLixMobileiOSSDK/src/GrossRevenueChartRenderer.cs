/*
 * Plots the Total, Credit and Sale values of each transaction against the hours between
 * ItemsSource's BeginDateTime and EndDateTime, redrawing on size or ItemsSource changes. DrawChart
 * first lays out vertical gridlines with hour labels. It then calls GenerateMinMaxValue to fix the
 * dollar scale, which CalculateX and CalculateY use to place a dot for each value; it adds a Forms
 * frame per transaction as a child of the chart and joins each series with Catmull-Rom curves.
 * Each layer and frame it adds is recorded in chartLayers and chartFrames, so the next redraw
 * removes exactly those and leaves other sublayers and children in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BelviLix.Mobile.iOS.SDK;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
	public class GrossRevenueChartRenderer : ViewRenderer
	{
		public GrossRevenueChartRenderer()
		{
		}

		/// <summary>
		/// These are the padded dollar bounds set by GenerateMinMaxValue. CalculateY reads
		/// MaxValue, so the bounds must be regenerated before any Y is computed.
		/// </summary>
		double MaxValue;
		double MinValue;

		readonly List<CALayer> chartLayers = new List<CALayer>();
		readonly List<View> chartFrames = new List<View>();

		/// <summary>
		/// Every chart layer goes through here so the next redraw can find and remove it.
		/// </summary>
		void AddChartLayer(CALayer layer)
		{
			Layer.AddSublayer(layer);
			chartLayers.Add(layer);
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			switch (e.PropertyName)
			{
				case nameof(VisualElement.Height):
				case nameof(VisualElement.Width):
				case nameof(GrossRevenueChart.ItemsSource):
					DrawChart();
					break;
			}
		}

		void DrawChart()
        {
			if (Element.Height < 1 || Element.Width < 1 || !(Element is GrossRevenueChart grossRevenueChart))
				return;

			// Old layers and frames are removed only after the size check passes, so a chart under
			// 1 point keeps its last drawing.
			foreach (var oldLayer in chartLayers)
				oldLayer.RemoveFromSuperLayer();
			chartLayers.Clear();
			foreach (var oldFrame in chartFrames)
				grossRevenueChart.Children.Remove(oldFrame);
			chartFrames.Clear();

			if (grossRevenueChart.ItemsSource == null)
				return;

			#region Calculate Constants
			var height = (float)Element.Height;
			var width = (float)Element.Width;

			var oneRepresentativeDateString = "10:00 AM";
			var textFontSize = 10;
			var font = Fonts.SFProDisplaySemibold;
			var stringAttr = new UIStringAttributes { Font = UIFont.FromName(font, textFontSize) };
			var oneRepresentativeDateFrame = new NSString(oneRepresentativeDateString);
			var oneRepresentativeDateSize = oneRepresentativeDateFrame.GetSizeUsingAttributes(stringAttr);
			// The padding is split evenly between the two sides and equals one "10:00 AM" label
			// width at 10 pt. Labels centred on the outermost gridlines therefore stay inside the
			// view.
			var widthPadding = oneRepresentativeDateSize.Width * 2;
			var graphWidth = width - widthPadding;
			var oneLabelHeight = oneRepresentativeDateSize.Height;
			// One label height is reserved above the graph and one below for the hour labels;
			// bottomLinesY is the graph's bottom edge.
			var graphHeight = height - oneLabelHeight * 2;
			var bottomLinesY = graphHeight + oneLabelHeight;
			#endregion

			#region Draw Horizontal Line and Date Labels

			var hoursSpan = (int)Math.Ceiling((grossRevenueChart.ItemsSource.EndDateTime - grossRevenueChart.ItemsSource.BeginDateTime).TotalHours);
			// This caps the chart at 12 gridline steps. Example: a 24-hour span with graphWidth
			// 240 gives 10 px per hour, 12 steps of 2 hours, and a line every 20 px.
			var hoursIntervalType = hoursSpan >= 12 ? 12 : (int)Math.Ceiling((grossRevenueChart.ItemsSource.EndDateTime - grossRevenueChart.ItemsSource.BeginDateTime).TotalHours);
			var hoursPixelsRation = graphWidth / (int)Math.Ceiling((grossRevenueChart.ItemsSource.EndDateTime - grossRevenueChart.ItemsSource.BeginDateTime).TotalHours);
			// Hours per gridline step, from the same rounded-up span as the pixel ratio, so the
			// last gridline sits at the end of the graph.
			var hoursRepeatDenominator = (int)Math.Ceiling((grossRevenueChart.ItemsSource.EndDateTime - grossRevenueChart.ItemsSource.BeginDateTime).TotalHours) / (double)hoursIntervalType;
			var horizontalLinesPath = new UIBezierPath();

			for (int i = 0; i < hoursIntervalType + 1; i++)
			{
				var x = (nfloat)(i * hoursRepeatDenominator) * hoursPixelsRation + widthPadding / 2;
				horizontalLinesPath.MoveTo(new CGPoint(x, oneLabelHeight));
				horizontalLinesPath.AddLineTo(new CGPoint(x, bottomLinesY));

				// The first gridline gets no label. The hour wraps modulo 24 so every label stays
				// within one day.
				if (i > 0)
				{
					// Create Date Text Layer
					var time = new DateTime(1, 1, 1).AddHours((i * hoursRepeatDenominator) % 24);
					// Labels show the hours elapsed since BeginDateTime, wrapped at 24 and
					// formatted as a time of day, not the clock time of the data. In the 24-hour
					// example the last label is 24 elapsed hours shown as midnight.
					var hourString = time.ToShortTimeString();
					var hourLayer = new CATextLayer
					{
						String = hourString,
						ForegroundColor = Colors.Gray4.ToCGColor(),
						FontSize = textFontSize
					};
					hourLayer.SetFont(font);
					hourLayer.Bounds = new CGRect(0, 0, oneRepresentativeDateSize.Width, oneRepresentativeDateSize.Height);
					// Each label is centred on its gridline and vertically within the reserved
					// strip under the graph.
					hourLayer.Position = new CGPoint(x, bottomLinesY + oneRepresentativeDateSize.Height / 2);

					AddChartLayer(hourLayer);
				}
			}

			horizontalLinesPath.ClosePath();
			horizontalLinesPath.LineWidth = 1;

			var horizontalShapeLayer = new CAShapeLayer
			{
				Path = horizontalLinesPath.CGPath,
				StrokeColor = Colors.Gray2.ToCGColor()
			};
			AddChartLayer(horizontalShapeLayer);
			#endregion

			#region Draw Dollars Line and Dollar Label

			var transactions = grossRevenueChart.ItemsSource.Transactions;

			var topCurvePath = new UIBezierPath();
			var middleCurvePath = new UIBezierPath();
			var bottomCurvePath = new UIBezierPath();

			if (transactions != null && transactions.Any())
            {
				// This must run before CalculateY, which reads MaxValue.
				GenerateMinMaxValue();

				var dollarRange = MaxValue - MinValue;
				// The scale is in dollars per pixel, so CalculateY divides by it. Example: bounds
				// 115 and -15 over a 130 px graph give 1 dollar per pixel.
				var dollarsPixelsRation = dollarRange / (double)graphHeight;
				var hourXRatio = graphWidth / (int)Math.Ceiling((grossRevenueChart.ItemsSource.EndDateTime - grossRevenueChart.ItemsSource.BeginDateTime).TotalHours);

				var topCGPointList = new List<CGPoint>();
				var middleCGPointList = new List<CGPoint>();
				var bottomCGPointList = new List<CGPoint>();

				var pointSize = 2;

				// Each transaction puts its Total point into bottomCGPointList and
				// bottomCurvePath, Credit into the middle ones, and Sale into topCGPointList and
				// topCurvePath. The layers below colour them Total, Credit and Sale in that
				// pairing.
				foreach (var transaction in transactions)
				{
					var x = CalculateX(transaction.DateTime, grossRevenueChart.ItemsSource.BeginDateTime, hourXRatio, widthPadding);

					var topY = CalculateY((nfloat)transaction.Total, (nfloat)dollarsPixelsRation, oneLabelHeight);
					var actualTopCGPoint = new CGPoint(x, topY);
					bottomCGPointList.Add(actualTopCGPoint);
					bottomCurvePath.MoveTo(actualTopCGPoint);
					// Each dot is its own subpath of radius 2 starting at the point, so the dots
					// are not joined to one another.
					bottomCurvePath.AddArc(actualTopCGPoint, pointSize, 0, 360, true);

					var middleY = CalculateY((nfloat)transaction.Credit, (nfloat)dollarsPixelsRation, oneLabelHeight);
					var actualMiddleCGPoint = new CGPoint(x, middleY);
					middleCGPointList.Add(actualMiddleCGPoint);
					middleCurvePath.MoveTo(actualMiddleCGPoint);
					middleCurvePath.AddArc(actualMiddleCGPoint, pointSize, 0, 360, true);

					var bottomY = CalculateY((nfloat)transaction.Sale, (nfloat)dollarsPixelsRation, oneLabelHeight);
					var actualBottomCGPoint = new CGPoint(x, bottomY);
					topCGPointList.Add(actualBottomCGPoint);
					topCurvePath.MoveTo(actualBottomCGPoint);
					topCurvePath.AddArc(actualBottomCGPoint, pointSize, 0, 360, true);

					// Create Label
					var graphValueItemFrame = grossRevenueChart.GenerateFrame(transaction.DateTime, (float)x, (float)Math.Min(middleY, bottomY));
					// The frame was generated with the smaller of the Credit and Sale Y, the one
					// higher on screen, and Total plays no part. It is placed one hour wide,
					// starting half an hour before the transaction so it is centred on the dot
					// column, and spans the full graph height.
					var hourShiftedTime = transaction.DateTime.AddHours(-0.5);
					var graphValueItemFrameX = CalculateX(hourShiftedTime, grossRevenueChart.ItemsSource.BeginDateTime, hourXRatio, widthPadding);
					grossRevenueChart.Children.Add(graphValueItemFrame, new Rectangle((double)graphValueItemFrameX, oneLabelHeight, hourXRatio, graphHeight));
					chartFrames.Add(graphValueItemFrame);
				}

				var topShapeLayer = new CAShapeLayer
				{
					FillColor = Colors.TotalGraphColor.ToCGColor(),
					Path = bottomCurvePath.CGPath
				};

				AddChartLayer(topShapeLayer);

				var middleShapeLayer = new CAShapeLayer
				{
					FillColor = Colors.CreditGraphColor.ToCGColor(),
					Path = middleCurvePath.CGPath
				};

				AddChartLayer(middleShapeLayer);

				var bottomShapeLayer = new CAShapeLayer
				{
					FillColor = Colors.SaleGraphColor.ToCGColor(),
					Path = topCurvePath.CGPath
				};

				AddChartLayer(bottomShapeLayer);

				// Curves need at least two points, so a single transaction gets dots only.
				if (transactions.Count() > 1)
				{
					// Each list gets a mirrored lead-in point before its first point and a
					// trailing point after its last, giving the end segments the neighbours
					// Catmull-Rom needs. After the insert, index coefficient + 1 is the last
					// original point and coefficient the one before it. Example: three
					// transactions give coefficient 2, and the four-item list has its last
					// original point at index 3.
					var coefficient = transactions.Count() - 1;

					// -0.5 Preline
					bottomCGPointList.Insert(0, CalculatePreLinePoint(bottomCGPointList[0], bottomCGPointList[1]));
					// +0.5 Postline
					bottomCGPointList.Add(CalculatePostLinePoint(bottomCGPointList[coefficient + 1], bottomCGPointList[coefficient]));
					// -0.5 Preline
					middleCGPointList.Insert(0, CalculatePreLinePoint(middleCGPointList[0], middleCGPointList[1]));
					// +0.5 Postline
					middleCGPointList.Add(CalculatePostLinePoint(middleCGPointList[coefficient + 1], middleCGPointList[coefficient]));
					// -0.5 Preline
					topCGPointList.Insert(0, CalculatePreLinePoint(topCGPointList[0], topCGPointList[1]));
					// +0.5 Postline
					topCGPointList.Add(CalculatePostLinePoint(topCGPointList[coefficient + 1], topCGPointList[coefficient]));

					var totalClosedCGPath = new CGPath();
					var creditClosedCGPath = new CGPath();
					var saleClosedCGPath = new CGPath();

					// Each window of four consecutive points yields the segment between its middle
					// two. With n points plus the two added ends that makes n - 1 segments, one
					// per gap between transactions.
					for (int i = 3; i < bottomCGPointList.Count(); i++)
					{
						float[] totalCGPoints = CatmulRomInterpolation.CatmulRom((float)bottomCGPointList[i - 3].X, (float)bottomCGPointList[i - 3].Y, (float)bottomCGPointList[i - 2].X, (float)bottomCGPointList[i - 2].Y, (float)bottomCGPointList[i - 1].X, (float)bottomCGPointList[i - 1].Y, (float)bottomCGPointList[i].X, (float)bottomCGPointList[i].Y);
						float[] creditCGPoints = CatmulRomInterpolation.CatmulRom((float)middleCGPointList[i - 3].X, (float)middleCGPointList[i - 3].Y, (float)middleCGPointList[i - 2].X, (float)middleCGPointList[i - 2].Y, (float)middleCGPointList[i - 1].X, (float)middleCGPointList[i - 1].Y, (float)middleCGPointList[i].X, (float)middleCGPointList[i].Y);
						float[] saleCGPoints = CatmulRomInterpolation.CatmulRom((float)topCGPointList[i - 3].X, (float)topCGPointList[i - 3].Y, (float)topCGPointList[i - 2].X, (float)topCGPointList[i - 2].Y, (float)topCGPointList[i - 1].X, (float)topCGPointList[i - 1].Y, (float)topCGPointList[i].X, (float)topCGPointList[i].Y);

						// The returned array is read as consecutive x, y pairs, and each line runs
						// from one point to the next as a separate subpath.
						for (int k = 3; k < saleCGPoints.Count(); k += 2)
						{
							totalClosedCGPath.MoveToPoint(new CGPoint(totalCGPoints[k - 3], totalCGPoints[k - 2]));
							totalClosedCGPath.AddLineToPoint(new CGPoint(totalCGPoints[k - 1], totalCGPoints[k]));

							creditClosedCGPath.MoveToPoint(new CGPoint(creditCGPoints[k - 3], creditCGPoints[k - 2]));
							creditClosedCGPath.AddLineToPoint(new CGPoint(creditCGPoints[k - 1], creditCGPoints[k]));

							saleClosedCGPath.MoveToPoint(new CGPoint(saleCGPoints[k - 3], saleCGPoints[k - 2]));
							saleClosedCGPath.AddLineToPoint(new CGPoint(saleCGPoints[k - 1], saleCGPoints[k]));
						}
					}

					totalClosedCGPath.CloseSubpath();
					creditClosedCGPath.CloseSubpath();
					saleClosedCGPath.CloseSubpath();

					var totalClosedShapeLayer = new CAShapeLayer
					{
						Path = totalClosedCGPath,
						StrokeColor = Colors.TotalGraphColor.ToCGColor(),
					};

					AddChartLayer(totalClosedShapeLayer);

					var creditClosedShapeLayer = new CAShapeLayer
					{
						Path = creditClosedCGPath,
						StrokeColor = Colors.CreditGraphColor.ToCGColor(),
					};

					AddChartLayer(creditClosedShapeLayer);

					var saleClosedShapeLayer = new CAShapeLayer
					{
						Path = saleClosedCGPath,
						StrokeColor = Colors.SaleGraphColor.ToCGColor(),
					};

					AddChartLayer(saleClosedShapeLayer);
				}
            }

			#endregion
		}

		/// <summary>
		/// Generates the minimum and maximum value on the Dollars line.
		/// </summary>
		void GenerateMinMaxValue()
        {
			// Both bounds start at 0, so the scale always includes zero. MaxValue tracks the
			// larger of Credit and Sale, and MinValue the smaller of Credit and Total.
			MinValue = 0;
			MaxValue = 0;

			if (!(Element is GrossRevenueChart grossRevenueChart)) return;

			var transactions = grossRevenueChart.ItemsSource.Transactions;
			if (transactions != null && transactions.Any())
			{
				foreach (var transaction in transactions)
				{
					var max = Math.Max(transaction.Credit, transaction.Sale);
					if (max > MaxValue)
					{
						MaxValue = max;
					}

					var min = Math.Min(transaction.Credit, transaction.Total);
					if (min < MinValue)
					{
						MinValue = min;
					}
				}
			}
			
			// Pads both ends by 15% of the larger magnitude. Example: max 100 and min 0 give 15,
			// so the bounds become 115 and -15.
			var refinedValue = Math.Max(MaxValue, Math.Abs(MinValue)) * 0.15;

			MaxValue += refinedValue;
			MinValue -= refinedValue;
		}

		nfloat CalculateX(DateTime transactionDateTime, DateTime beginDateTime, nfloat hoursPixelsRation, nfloat graphWidthPadding)
        {
			var hoursCount = (nfloat)(transactionDateTime - beginDateTime).TotalHours;
			// /2 is needed to making the first hour centered, not drawn at the starting position.
			return hoursCount * hoursPixelsRation + graphWidthPadding / 2;
		}

		nfloat CalculateY(nfloat value, nfloat dollarPixelRation, nfloat graphHeightPadding)
        {
			// Converts a dollar value to a y below the top label strip, with MaxValue at the top,
			// so higher values get smaller y. Example: with MaxValue 115 and 1 dollar per pixel,
			// 100 lands 15 px below the strip.
			return graphHeightPadding + ((nfloat)MaxValue - value) / dollarPixelRation;
		}

		CGPoint CalculatePreLinePoint(CGPoint firstPoint, CGPoint secondPoint)
        {
			var x = secondPoint.X - firstPoint.X;
			var y = secondPoint.Y - firstPoint.Y;

			return new CGPoint(firstPoint.X - x, firstPoint.Y - y);
        }

		/// <summary>
		/// Mirrors the penultimate point through the last to add a trailing control point for the
		/// final curve segment.
		/// </summary>
		CGPoint CalculatePostLinePoint(CGPoint lastPoint, CGPoint penultimePoint)
		{
			var x = lastPoint.X - penultimePoint.X;
			var y = lastPoint.Y - penultimePoint.Y;

			return new CGPoint(lastPoint.X + x, lastPoint.Y + y);
		}
	}
}
