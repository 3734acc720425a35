// Stand-in for Xamarin.iOS's CoreAnimation: layers that keep their properties and sublayers; nothing is drawn.
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;

namespace CoreAnimation
{
	[Flags]
	public enum CACornerMask : ulong { MinXMinYCorner = 1, MaxXMinYCorner = 2, MinXMaxYCorner = 4, MaxXMaxYCorner = 8 }

	public class CALayer : NSObject
	{
		readonly List<CALayer> sublayers = new List<CALayer> ();
		public string Name { get; set; }
		public CGRect Frame { get; set; }
		public CGRect Bounds { get; set; }
		public CGPoint Position { get; set; }
		public nfloat CornerRadius { get; set; }
		public CACornerMask MaskedCorners { get; set; }
		public bool MasksToBounds { get; set; }
		public nfloat BorderWidth { get; set; }
		public CGColor BorderColor { get; set; }
		public CGColor BackgroundColor { get; set; }
		public CGColor ShadowColor { get; set; }
		public CGSize ShadowOffset { get; set; }
		public float ShadowOpacity { get; set; }
		public nfloat ShadowRadius { get; set; }
		public CGPath ShadowPath { get; set; }
		public CALayer SuperLayer { get; private set; }
		/// <summary>
		/// Gives an empty array when there are no sublayers; in CoreAnimation the sublayers
		/// property is nil by default, so Xamarin.iOS gives null.
		/// </summary>
		public CALayer [] Sublayers => sublayers.ToArray ();

		public void AddSublayer (CALayer layer)
		{
			layer.RemoveFromSuperLayer ();
			sublayers.Add (layer);
			layer.SuperLayer = this;
		}

		public void InsertSublayer (CALayer layer, int index)
		{
			layer.RemoveFromSuperLayer ();
			sublayers.Insert (Math.Min (index, sublayers.Count), layer);
			layer.SuperLayer = this;
		}

		public void RemoveFromSuperLayer ()
		{
			SuperLayer?.sublayers.Remove (this);
			SuperLayer = null;
		}
	}

	public class CAShapeLayer : CALayer
	{
		public static readonly NSString JoinRound = new NSString ("round");
		public static readonly NSString CapRound = new NSString ("round");
		public CGPath Path { get; set; }
		public CGColor FillColor { get; set; }
		public CGColor StrokeColor { get; set; }
		public nfloat LineWidth { get; set; }
		public NSString LineCap { get; set; }
		public NSString LineJoin { get; set; }
	}

	public class CAGradientLayer : CALayer
	{
		public CGColor [] Colors { get; set; }
	}

	public class CATextLayer : CALayer
	{
		public string String { get; set; }
		public nfloat FontSize { get; set; }
		public CGColor ForegroundColor { get; set; }
		public object Font { get; private set; }
		public void SetFont (string fontName) => Font = fontName;
	}
}
