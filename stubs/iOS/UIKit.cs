// Stand-in for Xamarin.iOS's UIKit: views, controllers, controls and values with the members 005/007 call.
// Plain objects that keep what they are given; nothing is drawn and no event loop runs.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreAnimation;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public enum UIControlEvent { TouchDown = 1, TouchUpInside = 64, ValueChanged = 4096, EditingChanged = 131072 }
	public enum UIControlState { Normal = 0, Highlighted = 1, Disabled = 2, Selected = 4 }
	public enum UIButtonType { Custom = 0, System = 1 }
	public enum UIBarStyle { Default = 0, Black = 1 }
	public enum UIBarButtonItemStyle { Plain = 0, Bordered = 1, Done = 2 }
	public enum UIBarButtonSystemItem { Done = 0, Cancel = 1, FlexibleSpace = 5, FixedSpace = 6 }
	public enum UIImageRenderingMode { Automatic = 0, AlwaysOriginal = 1, AlwaysTemplate = 2 }
	public enum UIViewContentMode { ScaleToFill = 0, ScaleAspectFit = 1, ScaleAspectFill = 2, Center = 4 }
	public enum UITextAlignment { Left = 0, Center = 1, Right = 2, Justified = 3, Natural = 4 }
	public enum UILineBreakMode { WordWrap = 0, CharacterWrap = 1, Clip = 2, HeadTruncation = 3, TailTruncation = 4, MiddleTruncation = 5 }
	public enum UITextBorderStyle { None = 0, Line = 1, Bezel = 2, RoundedRect = 3 }
	public enum UITextFieldViewMode { Never = 0, WhileEditing = 1, UnlessEditing = 2, Always = 3 }
	public enum UIReturnKeyType { Default = 0, Go = 1, Google = 2, Join = 3, Next = 4, Route = 5, Search = 6, Send = 7, Yahoo = 8, Done = 9 }
	public enum UIModalPresentationStyle { FullScreen = 0, PageSheet = 1, FormSheet = 2, CurrentContext = 3, OverFullScreen = 5, OverCurrentContext = 6 }
	public enum UIInterfaceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeRight = 3, LandscapeLeft = 4 }
	[Flags]
	public enum UIInterfaceOrientationMask { Portrait = 2, LandscapeLeft = 16, LandscapeRight = 8, PortraitUpsideDown = 4, Landscape = LandscapeLeft | LandscapeRight, All = 30, AllButUpsideDown = 26 }
	public enum UIScrollViewContentInsetAdjustmentBehavior { Automatic = 0, ScrollableAxes = 1, Never = 2, Always = 3 }

	public struct UIEdgeInsets
	{
		public UIEdgeInsets (nfloat top, nfloat left, nfloat bottom, nfloat right) { Top = top; Left = left; Bottom = bottom; Right = right; }
		public nfloat Top, Left, Bottom, Right;
		public static readonly UIEdgeInsets Zero = default;
	}

	public struct UIWindowLevel
	{
		public static readonly nfloat Normal = 0;
	}

	public class UIColor : NSObject
	{
		public UIColor (nfloat red, nfloat green, nfloat blue, nfloat alpha) { CGColor = new CGColor (red, green, blue, alpha); }
		public static UIColor Clear => new UIColor (0, 0, 0, 0);
		public static UIColor White => new UIColor (1, 1, 1, 1);
		public static UIColor Black => new UIColor (0, 0, 0, 1);
		public static UIColor Red => new UIColor (1, 0, 0, 1);
		public CGColor CGColor { get; }
	}

	public class UIFont : NSObject
	{
		UIFont (string name, nfloat size) { Name = name; PointSize = size; }
		public string Name { get; }
		public nfloat PointSize { get; }
		public static UIFont FromName (string name, nfloat size) => new UIFont (name, size);
		public static UIFont SystemFontOfSize (nfloat size) => new UIFont ("System", size);
		public static UIFont BoldSystemFontOfSize (nfloat size) => new UIFont ("System-Bold", size);
	}

	public class UITraitCollection : NSObject { }

	public class UIImageConfiguration : NSObject { }

	public class UIImage : NSObject
	{
		/// <summary>No bundle holds images here: every look-up finds none.</summary>
		public static UIImage FromBundle (string name) => null;
		public static UIImage FromBundle (string name, NSBundle bundle, UITraitCollection traitCollection) => null;
		public static UIImage FromBundle (string name, NSBundle bundle, UIImageConfiguration configuration) => null;
		public CGSize Size { get; set; }
		public UIImage ImageWithRenderingMode (UIImageRenderingMode renderingMode) => new UIImage { Size = Size };
	}

	public class UIEvent : NSObject { }

	public class UIResponder : NSObject
	{
		/// <summary>
		/// Always true, and nothing records which responder is first; UIKit returns false when the
		/// responder cannot become first responder, as with a plain view.
		/// </summary>
		public virtual bool BecomeFirstResponder () => true;
		public virtual bool ResignFirstResponder () => true;
		public virtual void TouchesBegan (NSSet touches, UIEvent evt) { }
		public virtual void TouchesMoved (NSSet touches, UIEvent evt) { }
		public virtual void TouchesEnded (NSSet touches, UIEvent evt) { }
		public virtual void TouchesCancelled (NSSet touches, UIEvent evt) { }
	}

	public class UIView : UIResponder
	{
		readonly List<UIView> subviews = new List<UIView> ();
		readonly List<UIGestureRecognizer> gestureRecognizers = new List<UIGestureRecognizer> ();

		public UIView () { }
		public UIView (CGRect frame) { Frame = frame; }

		public virtual CGRect Frame { get; set; }
		public virtual CGRect Bounds { get => new CGRect (CGPoint.Empty, Frame.Size); set => Frame = new CGRect (Frame.Location, value.Size); }
		/// <summary>
		/// Kept apart from Frame: changing one leaves the other as it was, while UIKit derives each
		/// from the other.
		/// </summary>
		public CGPoint Center { get; set; }
		public virtual UIColor BackgroundColor { get; set; }
		public virtual UIColor TintColor { get; set; }
		/// <summary>
		/// Not tied to the view: Frame and BackgroundColor are not copied to it, unlike UIKit,
		/// where this layer backs the view.
		/// </summary>
		public CALayer Layer { get; } = new CALayer ();
		public bool UserInteractionEnabled { get; set; } = true;
		public UIViewContentMode ContentMode { get; set; }
		public UIView Superview { get; private set; }
		public UIView [] Subviews => subviews.ToArray ();
		public UIWindow Window => this as UIWindow ?? Superview?.Window;
		public virtual UIEdgeInsets SafeAreaInsets { get; set; }
		public NSLayoutDimension WidthAnchor { get; } = new NSLayoutDimension ();
		public UIGestureRecognizer [] GestureRecognizers => gestureRecognizers.ToArray ();

		public void Add (UIView view) => AddSubview (view);

		/// <summary>
		/// The subview's Layer is not added under this Layer and no layout pass follows; in UIKit
		/// the layer tree follows the view tree.
		/// </summary>
		public virtual void AddSubview (UIView view)
		{
			view.RemoveFromSuperview ();
			subviews.Add (view);
			view.Superview = this;
		}

		public void RemoveFromSuperview ()
		{
			Superview?.subviews.Remove (this);
			Superview = null;
		}

		public void AddGestureRecognizer (UIGestureRecognizer gestureRecognizer)
		{
			gestureRecognizers.Add (gestureRecognizer);
			gestureRecognizer.View = this;
		}

		public void RemoveGestureRecognizer (UIGestureRecognizer gestureRecognizer) => gestureRecognizers.Remove (gestureRecognizer);

		public virtual void LayoutSubviews () { }
		public virtual void Draw (CGRect rect) { }
		public void SetNeedsDisplay () { }
		/// <summary>
		/// Leaves Frame as it is for every view, labels included; UIKit resizes to what
		/// SizeThatFits gives, and a label measures its text.
		/// </summary>
		public virtual void SizeToFit () { }
		public virtual CGSize SizeThatFits (CGSize size) => Frame.Size;

		/// <summary>No animation runs here: the changes are applied at once and completion follows.</summary>
		public static void Animate (double duration, Action animation, Action completion = null)
		{
			animation ();
			completion?.Invoke ();
		}
	}

	public class NSLayoutDimension : NSObject
	{
		/// <summary>
		/// The constraint keeps neither this dimension nor the constant, and activating it only
		/// sets Active: no layout is solved.
		/// </summary>
		public NSLayoutConstraint ConstraintLessThanOrEqualTo (nfloat constant) => new NSLayoutConstraint ();
	}

	public class NSLayoutConstraint : NSObject
	{
		public bool Active { get; set; }
		public static void ActivateConstraints (NSLayoutConstraint [] constraints)
		{
			foreach (var constraint in constraints)
				constraint.Active = true;
		}
	}

	public class UIGestureRecognizer : NSObject
	{
		/// <summary>
		/// Nothing here invokes this action, so a gesture never reaches it; UIKit calls it when the
		/// recognizer recognizes its gesture.
		/// </summary>
		readonly Action<UIGestureRecognizer> action;
		public UIGestureRecognizer () { }
		public UIGestureRecognizer (Action action) { this.action = _ => action (); }
		protected UIGestureRecognizer (Action<UIGestureRecognizer> action) { this.action = action; }
		public UIView View { get; internal set; }
		/// <summary>
		/// Always the zero point; UIKit gives the touch's position in that view.
		/// </summary>
		public virtual CGPoint LocationInView (UIView view) => CGPoint.Empty;
		public virtual void TouchesBegan (NSSet touches, UIEvent evt) { }
		public virtual void TouchesMoved (NSSet touches, UIEvent evt) { }
		public virtual void TouchesEnded (NSSet touches, UIEvent evt) { }
		public virtual void TouchesCancelled (NSSet touches, UIEvent evt) { }
	}

	public class UITapGestureRecognizer : UIGestureRecognizer
	{
		public UITapGestureRecognizer () { }
		public UITapGestureRecognizer (Action action) : base (action) { }
		public UITapGestureRecognizer (Action<UITapGestureRecognizer> action) : base (r => action ((UITapGestureRecognizer) r)) { }
	}

	public class UIControl : UIView
	{
		readonly List<(EventHandler handler, UIControlEvent events)> targets = new List<(EventHandler, UIControlEvent)> ();

		public UIControl () { }
		public UIControl (CGRect frame) : base (frame) { }

		public bool Enabled { get; set; } = true;

		/// <summary>
		/// Only stores the pair: nothing here raises the handler, and Enabled changes nothing;
		/// UIKit calls it for the given events.
		/// </summary>
		public void AddTarget (EventHandler notification, UIControlEvent events) => targets.Add ((notification, events));


	}

	public class UILabel : UIView
	{
		public UILabel () { }
		public UILabel (CGRect frame) : base (frame) { }
		public virtual string Text { get; set; }
		public UIFont Font { get; set; }
		public UIColor TextColor { get; set; }
		public UITextAlignment TextAlignment { get; set; }
		public UILineBreakMode LineBreakMode { get; set; }
		public nint Lines { get; set; } = 1;
		public bool AdjustsFontSizeToFitWidth { get; set; }
		public nfloat MinimumFontSize { get; set; }
	}

	public class UIButton : UIControl
	{
		public UIButton () { }
		public UIButton (UIButtonType type) { }
		public UIButton (CGRect frame) : base (frame) { }
		public UILabel TitleLabel { get; } = new UILabel ();
		public UIEdgeInsets ContentEdgeInsets { get; set; }
		public UIEdgeInsets TitleEdgeInsets { get; set; }
		/// <summary>
		/// Title, color and image are ignored, so TitleLabel.Text stays unset; UIKit shows the
		/// title for that state.
		/// </summary>
		public void SetTitle (string title, UIControlState forState) { }
		public void SetTitleColor (UIColor color, UIControlState forState) { }
		public void SetImage (UIImage image, UIControlState forState) { }
	}

	public class UIImageView : UIView
	{
		public UIImageView () { }
		public UIImageView (UIImage image) { Image = image; }
		public UIImageView (CGRect frame) : base (frame) { }
		public UIImage Image { get; set; }
	}

	public class UIStringAttributes : NSObject
	{
		public UIFont Font { get; set; }
		public UIColor ForegroundColor { get; set; }
	}

	public class UITextField : UIControl
	{
		public UITextField () { }
		public UITextField (CGRect frame) : base (frame) { }
		public string Text { get; set; }
		public UIFont Font { get; set; }
		public UIColor TextColor { get; set; }
		public UITextAlignment TextAlignment { get; set; }
		public UITextBorderStyle BorderStyle { get; set; }
		public UIView LeftView { get; set; }
		public UITextFieldViewMode LeftViewMode { get; set; }
		public UIView RightView { get; set; }
		public UITextFieldViewMode RightViewMode { get; set; }
		public bool SecureTextEntry { get; set; }
		public UIReturnKeyType ReturnKeyType { get; set; }
		public UIView InputView { get; set; }
		public UIView InputAccessoryView { get; set; }
		public Func<UITextField, bool> ShouldReturn { get; set; }
	}

	public class UITextView : UIScrollView
	{
		public UITextView () { }
		public UITextView (CGRect frame) : base (frame) { }
		public string Text { get; set; }
		public UIFont Font { get; set; }
		public UIColor TextColor { get; set; }
		public UITextAlignment TextAlignment { get; set; }
		public bool Editable { get; set; } = true;
		public UIReturnKeyType ReturnKeyType { get; set; }
		public UIView InputView { get; set; }
		public UIView InputAccessoryView { get; set; }
	}

	public class UIScrollView : UIView
	{
		public UIScrollView () { }
		public UIScrollView (CGRect frame) : base (frame) { }
		public CGPoint ContentOffset { get; set; }
		public UIScrollViewContentInsetAdjustmentBehavior ContentInsetAdjustmentBehavior { get; set; }
		public void SetContentOffset (CGPoint contentOffset, bool animated) => ContentOffset = contentOffset;
	}

	public class UIDatePicker : UIControl
	{
		public UIDatePicker () { }
		public UIDatePicker (CGRect frame) : base (frame) { }
		public NSDate Date { get; set; }
		public NSDate MinimumDate { get; set; }
		public NSDate MaximumDate { get; set; }
	}

	/// <summary>Asks its model for components, rows and titles; Select tells the model what was chosen.</summary>
	public class UIPickerView : UIView
	{
		readonly Dictionary<nint, nint> selected = new Dictionary<nint, nint> ();

		public UIPickerView () { }
		public UIPickerView (CGRect frame) : base (frame) { }

		public UIPickerViewModel Model { get; set; }
		public bool ShowSelectionIndicator { get; set; }
		public nint NumberOfComponents => Model?.GetComponentCount (this) ?? 0;


		public void Select (nint row, nint component, bool animated) => selected [component] = row;

		/// <summary>
		/// A component never selected reads as row 0, even with no model or no rows; UIKit gives -1
		/// when no row is selected.
		/// </summary>
		public nint SelectedRowInComponent (nint component) => selected.TryGetValue (component, out var row) ? row : 0;

		public void ReloadAllComponents () { }
		public void ReloadComponent (nint component) { }
	}

	public class UIPickerViewModel : NSObject
	{
		public virtual nint GetComponentCount (UIPickerView pickerView) => 0;
		public virtual nint GetRowsInComponent (UIPickerView pickerView, nint component) => 0;
		public virtual string GetTitle (UIPickerView pickerView, nint row, nint component) => null;
		public virtual void Selected (UIPickerView pickerView, nint row, nint component) { }
		public virtual nfloat GetComponentWidth (UIPickerView pickerView, nint component) => 0;
	}

	public class UIBarButtonItem : NSObject
	{
		public UIBarButtonItem (UIView customView) { CustomView = customView; }
		public UIBarButtonItem (UIBarButtonSystemItem systemItem) { }
		public UIBarButtonItem (UIBarButtonSystemItem systemItem, EventHandler handler) { Clicked += handler; }
		public UIBarButtonItem (string title, UIBarButtonItemStyle style, EventHandler handler) { Title = title; Style = style; Clicked += handler; }
		public UIView CustomView { get; set; }
		public UIImage Image { get; set; }
		public string Title { get; set; }
		public UIBarButtonItemStyle Style { get; set; }
		public UIColor TintColor { get; set; }
		public bool Enabled { get; set; } = true;
		public event EventHandler Clicked;
	}

	public class UIToolbar : UIView
	{
		public UIToolbar () { }
		public UIToolbar (CGRect frame) : base (frame) { }
		public UIBarStyle BarStyle { get; set; }
		public bool Translucent { get; set; }
		public UIBarButtonItem [] Items { get; set; }
		public void SetItems (UIBarButtonItem [] items, bool animated) => Items = items;
	}

	public class UINavigationBarAppearance : NSObject
	{
		public UIColor ShadowColor { get; set; }
	}

	public class UINavigationBar : UIView
	{
		public UINavigationBarAppearance StandardAppearance { get; set; } = new UINavigationBarAppearance ();
		public UINavigationBarAppearance CompactAppearance { get; set; }
		public UINavigationBarAppearance ScrollEdgeAppearance { get; set; }
	}

	public class UINavigationItem : NSObject
	{
		public string Title { get; set; }
		public UIBarButtonItem [] LeftBarButtonItems { get; set; }
		public UIBarButtonItem [] RightBarButtonItems { get; set; }
		public UIBarButtonItem LeftBarButtonItem { get; set; }
		public UIBarButtonItem RightBarButtonItem { get; set; }
		public UIView TitleView { get; set; }
		public void SetHidesBackButton (bool hides, bool animated) { }
	}

	public class UIViewController : UIResponder
	{
		UIView view;

		public UIViewController () { }

		public virtual UIView View {
			get {
				if (view is null) {
					view = new UIView ();
					ViewDidLoad ();
				}
				return view;
			}
			set => view = value;
		}

		public string Title { get; set; }
		public UINavigationItem NavigationItem { get; } = new UINavigationItem ();
		public UIViewController PresentedViewController { get; private set; }
		public UIViewController PresentingViewController { get; private set; }
		public UIViewController ParentViewController { get; internal set; }
		public virtual UINavigationController NavigationController => this as UINavigationController ?? ParentViewController?.NavigationController;
		public UIModalPresentationStyle ModalPresentationStyle { get; set; }
		public virtual void ViewDidLoad () { }
		public virtual void ViewWillAppear (bool animated) { }
		public virtual void ViewDidAppear (bool animated) { }
		public virtual void ViewWillDisappear (bool animated) { }
		public virtual void ViewDidDisappear (bool animated) { }
		public virtual void DidMoveToParentViewController (UIViewController parent) { }
		public virtual UIInterfaceOrientationMask GetSupportedInterfaceOrientations () => UIInterfaceOrientationMask.AllButUpsideDown;
		public virtual UIInterfaceOrientation PreferredInterfaceOrientationForPresentation () => UIInterfaceOrientation.Portrait;

		/// <summary>Presents at once: the controller becomes this one's presented controller, then completion runs.</summary>
		public virtual void PresentViewController (UIViewController viewControllerToPresent, bool animated, Action completionHandler)
		{
			// Replaces any controller already presented and never reads its View; UIKit loads the
			// view before the appearance calls and refuses to present over another.
			PresentedViewController = viewControllerToPresent;
			viewControllerToPresent.PresentingViewController = this;
			viewControllerToPresent.ViewWillAppear (animated);
			viewControllerToPresent.ViewDidAppear (animated);
			completionHandler?.Invoke ();
		}

		/// <summary>Dismisses what this controller presents, or this controller from its presenter.</summary>
		public virtual void DismissViewController (bool animated, Action completionHandler)
		{
			var presenter = PresentedViewController is null ? PresentingViewController : this;
			var dismissed = presenter?.PresentedViewController;
			if (dismissed != null) {
				dismissed.ViewWillDisappear (animated);
				presenter.PresentedViewController = null;
				dismissed.PresentingViewController = null;
				dismissed.ViewDidDisappear (animated);
			}
			completionHandler?.Invoke ();
		}
	}

	public class UINavigationController : UIViewController
	{
		readonly List<UIViewController> stack = new List<UIViewController> ();

		public UINavigationController () { }
		public UINavigationController (UIViewController rootViewController) { PushViewController (rootViewController, false); }

		public UINavigationBar NavigationBar { get; } = new UINavigationBar ();
		/// <summary>
		/// Setting the list leaves each controller's ParentViewController as it was; UIKit makes
		/// each a child of this controller.
		/// </summary>
		public UIViewController [] ViewControllers { get => stack.ToArray (); set { stack.Clear (); stack.AddRange (value); } }
		public UIViewController TopViewController => stack.LastOrDefault ();

		public virtual void PushViewController (UIViewController viewController, bool animated)
		{
			// Only appends: no appearance calls, and the same controller can be pushed twice;
			// UIKit throws for a controller already on the stack.
			stack.Add (viewController);
			viewController.ParentViewController = this;
		}

	}

	public class UIWindow : UIView
	{
		public UIWindow () { }
		public UIWindow (CGRect frame) : base (frame) { }
		public nfloat WindowLevel { get; set; } = UIWindowLevel.Normal;
		public UIViewController RootViewController { get; set; }
		public UIWindowScene WindowScene { get; set; }

		public void MakeKeyAndVisible ()
		{
			var app = UIApplication.SharedApplication;
			if (!app.windows.Contains (this))
				app.windows.Add (this);
			app.KeyWindow = this;
		}
	}

	public class UIStatusBarManager : NSObject
	{
		public CGRect StatusBarFrame { get; set; }
	}

	public class UIWindowScene : NSObject
	{
		public UIStatusBarManager StatusBarManager { get; } = new UIStatusBarManager ();
	}

	public class UIApplication : UIResponder
	{
		public static UIApplication SharedApplication { get; } = new UIApplication ();
		public static readonly NSString DidEnterBackgroundNotification = new NSString ("UIApplicationDidEnterBackgroundNotification");
		public static readonly NSString WillTerminateNotification = new NSString ("UIApplicationWillTerminateNotification");

		internal readonly List<UIWindow> windows = new List<UIWindow> ();
		public UIWindow KeyWindow { get; internal set; }
		public UIWindow [] Windows => windows.ToArray ();
		public CGRect StatusBarFrame { get; set; }

	}

	public class UIDevice : NSObject
	{
		public static UIDevice CurrentDevice { get; } = new UIDevice ();
		/// <summary>
		/// Settable, unlike UIKit's device version. CheckSystemVersion uses Version.Parse: "17.0"
		/// against (17, 1) gives false, and a one-part value such as "17" throws.
		/// </summary>
		public string SystemVersion { get; set; } = "17.0";
		public bool CheckSystemVersion (int major, int minor) => Version.Parse (SystemVersion) >= new Version (major, minor);
	}

	public class UIKeyboardEventArgs : EventArgs
	{
		public UIKeyboardEventArgs (NSNotification notification) { Notification = notification; }
		public NSNotification Notification { get; }
		public CGRect FrameEnd => (Notification.UserInfo?.ObjectForKey (new NSString (UIKeyboard.FrameEndUserInfoKey)) as NSValue)?.CGRectValue ?? CGRect.Empty;
	}

	public static class UIKeyboard
	{
		public static readonly NSString FrameEndUserInfoKey = new NSString ("UIKeyboardFrameEndUserInfoKey");
		public static readonly NSString WillShowNotification = new NSString ("UIKeyboardWillShowNotification");
		public static readonly NSString WillHideNotification = new NSString ("UIKeyboardWillHideNotification");

		public static class Notifications
		{
			static NSObject Observe (NSString name, EventHandler<UIKeyboardEventArgs> handler) =>
				NSNotificationCenter.DefaultCenter.AddObserver (name, n => handler (null, new UIKeyboardEventArgs (n)));

			public static NSObject ObserveWillShow (EventHandler<UIKeyboardEventArgs> handler) => Observe (WillShowNotification, handler);
			public static NSObject ObserveWillHide (EventHandler<UIKeyboardEventArgs> handler) => Observe (WillHideNotification, handler);
		}
	}

	public class UIBezierPath : NSObject
	{
		public CGPath CGPath { get; } = new CGPath ();
		public nfloat LineWidth { get; set; } = 1;
		public void MoveTo (CGPoint point) => CGPath.MoveToPoint (point.X, point.Y);
		public void AddLineTo (CGPoint point) => CGPath.AddLineToPoint (point.X, point.Y);
		/// <summary>
		/// The curve becomes a straight line to endPoint; the control points are dropped.
		/// </summary>
		public void AddCurveToPoint (CGPoint endPoint, CGPoint controlPoint1, CGPoint controlPoint2) => CGPath.AddLineToPoint (endPoint.X, endPoint.Y);
		/// <summary>
		/// Adds only the arc's end point, ignoring startAngle and direction: center (10, 10),
		/// radius 5, endAngle 0 adds (15, 10).
		/// </summary>
		public void AddArc (CGPoint center, nfloat radius, nfloat startAngle, nfloat endAngle, bool clockWise) =>
			CGPath.AddLineToPoint (center.X + radius * (nfloat) Math.Cos (endAngle), center.Y + radius * (nfloat) Math.Sin (endAngle));
		public void ClosePath () => CGPath.CloseSubpath ();
	}

	public class UICollectionViewLayout : NSObject { }

	public class UICollectionViewFlowLayout : UICollectionViewLayout
	{
		public CGSize EstimatedItemSize { get; set; }
	}

	public class UICollectionViewCell : UIView
	{
		public UIView ContentView { get; } = new UIView ();
	}

	public class UICollectionView : UIScrollView
	{
		public UICollectionView (CGRect frame, UICollectionViewLayout layout) : base (frame) { }
		public UICollectionViewCell CellForItem (NSIndexPath indexPath) => null;
	}

	public class UICollectionViewDelegateFlowLayout : NSObject
	{
		public virtual void Scrolled (UIScrollView scrollView) { }
	}
}
