// Stand-in for Xamarin.iOS's CoreGraphics: geometry values and a path that records its figure.
using System;
using System.Collections.Generic;

namespace CoreGraphics
{
	public struct CGPoint
	{
		public CGPoint (nfloat x, nfloat y) { X = x; Y = y; }
		public CGPoint (double x, double y) { X = (nfloat) x; Y = (nfloat) y; }
		public nfloat X { get; set; }
		public nfloat Y { get; set; }
		public static readonly CGPoint Empty = default;
	}

	public struct CGSize
	{
		public CGSize (nfloat width, nfloat height) { Width = width; Height = height; }
		public CGSize (double width, double height) { Width = (nfloat) width; Height = (nfloat) height; }
		public nfloat Width { get; set; }
		public nfloat Height { get; set; }
		public static readonly CGSize Empty = default;
	}

	public struct CGRect
	{
		public CGRect (nfloat x, nfloat y, nfloat width, nfloat height) { Location = new CGPoint (x, y); Size = new CGSize (width, height); }
		public CGRect (double x, double y, double width, double height) : this ((nfloat) x, (nfloat) y, (nfloat) width, (nfloat) height) { }
		public CGRect (CGPoint location, CGSize size) { Location = location; Size = size; }
		public CGPoint Location { get; set; }
		public CGSize Size { get; set; }
		public nfloat X { get => Location.X; set => Location = new CGPoint (value, Location.Y); }
		public nfloat Y { get => Location.Y; set => Location = new CGPoint (Location.X, value); }
		public nfloat Width { get => Size.Width; set => Size = new CGSize (value, Size.Height); }
		public nfloat Height { get => Size.Height; set => Size = new CGSize (Size.Width, value); }
		public nfloat Left => X;
		public nfloat Top => Y;
		public nfloat Right => X + Width;
		public nfloat Bottom => Y + Height;
		public static readonly CGRect Empty = default;
	}

	public class CGColor
	{
		public CGColor (nfloat red, nfloat green, nfloat blue, nfloat alpha) { Components = new [] { red, green, blue, alpha }; }
		public nfloat [] Components { get; }
	}

	/// <summary>Keeps its figure as a list of points; nothing draws it.</summary>
	public class CGPath
	{
		public List<CGPoint> Points { get; } = new List<CGPoint> ();
		public void MoveToPoint (nfloat x, nfloat y) => Points.Add (new CGPoint (x, y));
		public void AddLineToPoint (nfloat x, nfloat y) => Points.Add (new CGPoint (x, y));
		public void MoveToPoint (CGPoint point) => MoveToPoint (point.X, point.Y);
		public void AddLineToPoint (CGPoint point) => AddLineToPoint (point.X, point.Y);
		/// <summary>
		/// Adds the path's very first point, not the start of the latest MoveToPoint, so a second
		/// figure closes back to the first one; CoreGraphics closes only the current subpath.
		/// </summary>
		public void CloseSubpath () { if (Points.Count > 0) Points.Add (Points [0]); }
	}
}
