// Stand-in for Xamarin.Forms.Platform.iOS (the iOS renderers of Xamarin.Forms 5): the renderer bases that 005
// derives from, with the members it calls. A renderer keeps its element and native control and raises
// OnElementChanged / OnElementPropertyChanged as the element is set and changes; nothing is drawn.
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using CoreGraphics;
using Foundation;
using UIKit;

namespace Xamarin.Forms.Platform.iOS
{
	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs (TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
	{
		public VisualElementChangedEventArgs (VisualElement oldElement, VisualElement newElement) : base (oldElement, newElement) { }
	}

	public interface IVisualElementRenderer : IDisposable, IRegisterable
	{
		VisualElement Element { get; }
		UIView NativeView { get; }
		UIViewController ViewController { get; }
		void SetElement (VisualElement element);
	}

	public interface IImageVisualElementRenderer : IVisualElementRenderer
	{
		void SetImage (UIImage image);
	}

	/// <summary>Sets a renderer's element, telling it the old and new one and following the new one's property changes.</summary>
	static class ElementBinder
	{
		public static TElement Set<TElement> (TElement old, TElement element, PropertyChangedEventHandler handler) where TElement : VisualElement
		{
			if (old != null)
				old.PropertyChanged -= handler;
			if (element != null)
				element.PropertyChanged += handler;
			return element;
		}
	}

	public class VisualElementRenderer<TElement> : UIView, IVisualElementRenderer where TElement : VisualElement
	{
		public TElement Element { get; private set; }
		VisualElement IVisualElementRenderer.Element => Element;
		public UIView NativeView => this;
		public virtual UIViewController ViewController => null;

		/// <summary>
		/// This only swaps the PropertyChanged subscription and raises OnElementChanged, unlike
		/// Xamarin.Forms, whose SetElement also attaches its tracker and packager and applies
		/// effects.
		/// </summary>
		public void SetElement (TElement element)
		{
			var old = Element;
			Element = ElementBinder.Set (old, element, (s, e) => OnElementPropertyChanged (s, e));
			OnElementChanged (new ElementChangedEventArgs<TElement> (old, element));
		}

		void IVisualElementRenderer.SetElement (VisualElement element) => SetElement ((TElement) element);

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e) { }

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e) { }

		/// <summary>The native view that stands for the element: the renderer itself.</summary>
		protected virtual UIView GetControl () => this;

		protected override void Dispose (bool disposing) => base.Dispose (disposing);
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : UIView
	{
		public TNativeView Control { get; private set; }

		protected void SetNativeControl (TNativeView uiview)
		{
			Control = uiview;
			AddSubview (uiview);
		}
	}

	public class ViewRenderer : ViewRenderer<View, UIView> { }

	public class LabelRenderer : ViewRenderer<Label, UILabel>
	{
		/// <summary>
		/// Only Text reaches the UILabel here, unlike Xamarin.Forms, which also applies font,
		/// color, alignment and line breaking.
		/// </summary>
		protected override void OnElementChanged (ElementChangedEventArgs<Label> e)
		{
			if (e.NewElement != null && Control is null)
				SetNativeControl (new UILabel ());
			if (Control != null && e.NewElement != null)
				Control.Text = e.NewElement.Text;
			base.OnElementChanged (e);
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == Label.TextProperty.PropertyName && Control != null)
				Control.Text = Element.Text;
		}

		protected void SetMaxLines (int lines)
		{
			if (Control != null)
				Control.Lines = lines;
		}
	}

	public class EntryRenderer : ViewRenderer<Entry, UITextField>
	{
		protected override void OnElementChanged (ElementChangedEventArgs<Entry> e)
		{
			if (e.NewElement != null && Control is null)
				SetNativeControl (new UITextField ());
			if (Control != null && e.NewElement != null)
				Control.Text = e.NewElement.Text;
			base.OnElementChanged (e);
		}
	}

	public class EditorRenderer : ViewRenderer<Editor, UITextView>
	{
		protected override void OnElementChanged (ElementChangedEventArgs<Editor> e)
		{
			if (e.NewElement != null && Control is null)
				SetNativeControl (new UITextView ());
			if (Control != null && e.NewElement != null)
				Control.Text = e.NewElement.Text;
			base.OnElementChanged (e);
		}
	}

	public class DatePickerRenderer : ViewRenderer<DatePicker, UITextField>
	{
		/// <summary>
		/// The text field never shows the element's date here, unlike Xamarin.Forms, which fills it
		/// with the formatted date.
		/// </summary>
		protected override void OnElementChanged (ElementChangedEventArgs<DatePicker> e)
		{
			if (e.NewElement != null && Control is null)
				SetNativeControl (new UITextField { InputView = new UIDatePicker () });
			base.OnElementChanged (e);
		}
	}

	public class ImageRenderer : ViewRenderer<Image, UIImageView>, IImageVisualElementRenderer
	{
		protected override void OnElementChanged (ElementChangedEventArgs<Image> e)
		{
			if (e.NewElement != null && Control is null)
				SetNativeControl (new UIImageView ());
			base.OnElementChanged (e);
		}

		public void SetImage (UIImage image) { if (Control != null) Control.Image = image; }

		/// <summary>No image source is loaded here: the view keeps what it shows.</summary>
		protected virtual Task TrySetImage (Image previous = null) => Task.CompletedTask;
	}

	public class BoxRenderer : VisualElementRenderer<BoxView> { }

	public class FrameRenderer : VisualElementRenderer<Frame> { }

	public class ScrollViewRenderer : UIScrollView, IVisualElementRenderer
	{
		public VisualElement Element { get; private set; }
		public UIView NativeView => this;
		public UIViewController ViewController => null;

		public void SetElement (VisualElement element)
		{
			var old = Element;
			Element = ElementBinder.Set (old, element, (s, e) => OnElementPropertyChanged (s, e));
			OnElementChanged (new VisualElementChangedEventArgs (old, element));
		}

		protected virtual void OnElementChanged (VisualElementChangedEventArgs e) { }
		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e) { }
	}

	public class PageRenderer : UIViewController, IVisualElementRenderer
	{
		public VisualElement Element { get; private set; }
		public UIView NativeView => View;
		public UIViewController ViewController => this;

		public void SetElement (VisualElement element)
		{
			var old = Element;
			Element = ElementBinder.Set (old, element, (s, e) => OnElementPropertyChanged (s, e));
			OnElementChanged (new VisualElementChangedEventArgs (old, element));
		}

		protected virtual void OnElementChanged (VisualElementChangedEventArgs e) { }
		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e) { }

		/// <summary>
		/// The base method is not called here, and nothing stops a second appearing, unlike
		/// Xamarin.Forms, which calls base and sends appearing only once until the page disappears.
		/// </summary>
		public override void ViewDidAppear (bool animated) => (Element as Page)?.SendAppearing ();
		public override void ViewDidDisappear (bool animated) => (Element as Page)?.SendDisappearing ();
	}

	public class NavigationRenderer : UINavigationController, IVisualElementRenderer
	{
		public VisualElement Element { get; private set; }
		public UIView NativeView => View;
		public UIViewController ViewController => this;

		public void SetElement (VisualElement element)
		{
			var old = Element;
			Element = ElementBinder.Set (old, element, (s, e) => OnElementPropertyChanged (s, e));
			OnElementChanged (new VisualElementChangedEventArgs (old, element));
		}

		protected virtual void OnElementChanged (VisualElementChangedEventArgs e) { }
		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e) { }

		/// <summary>Pushes the page's controller on the stack.</summary>
		protected virtual Task<bool> OnPushAsync (Page page, bool animated)
		{
			PushViewController (page.CreateViewController (), animated);
			return Task.FromResult (true);
		}
	}

	public abstract class PlatformEffect : PlatformEffect<UIView, UIView> { }

	public static class ColorExtensions
	{
		public static UIColor ToUIColor (this Color color) => new UIColor ((nfloat) color.R, (nfloat) color.G, (nfloat) color.B, (nfloat) color.A);
		public static CGColor ToCGColor (this Color color) => color.ToUIColor ().CGColor;
	}

	public static class DateExtensions
	{
		public static NSDate ToNSDate (this DateTime date) => new NSDate (date);
	}

	public class ItemsViewLayout : UICollectionViewFlowLayout { }

	public class ItemsViewCell : UICollectionViewCell
	{
		public virtual CGSize Measure () => Frame.Size;
	}

	public class ItemsViewController<TItemsView> : UIViewController where TItemsView : ItemsView
	{
		/// <summary>
		/// The items view argument is ignored in this stub, unlike Xamarin.Forms, which keeps it as
		/// the controller's ItemsView.
		/// </summary>
		public ItemsViewController (TItemsView itemsView, ItemsViewLayout layout) { ItemsViewLayout = layout; }
		public ItemsViewLayout ItemsViewLayout { get; }
		public UICollectionViewDelegateFlowLayout Delegator => delegator ??= CreateDelegator ();
		UICollectionViewDelegateFlowLayout delegator;
		protected virtual UICollectionViewDelegateFlowLayout CreateDelegator () => new UICollectionViewDelegateFlowLayout ();
	}

	public class GroupableItemsViewController<TItemsView> : ItemsViewController<TItemsView> where TItemsView : GroupableItemsView
	{
		public GroupableItemsViewController (TItemsView groupableItemsView, ItemsViewLayout layout) : base (groupableItemsView, layout) { }
	}

	public class ItemsViewDelegator<TItemsView, TViewController> : UICollectionViewDelegateFlowLayout
		where TItemsView : ItemsView where TViewController : ItemsViewController<TItemsView>
	{
		public ItemsViewDelegator (ItemsViewLayout itemsViewLayout, TViewController itemsViewController) { ItemsViewLayout = itemsViewLayout; ViewController = itemsViewController; }
		public ItemsViewLayout ItemsViewLayout { get; }
		public TViewController ViewController { get; }
		public virtual CGSize GetSizeForItem (UICollectionView collectionView, UICollectionViewLayout layout, NSIndexPath indexPath) => ItemsViewLayout.EstimatedItemSize;
	}

	/// <summary>Creates its controller from the element and the layout when the element is set.</summary>
	public abstract class GroupableItemsViewRenderer<TItemsView, TViewController> : ViewRenderer<TItemsView, UIView>
		where TItemsView : GroupableItemsView where TViewController : GroupableItemsViewController<TItemsView>
	{
		protected TViewController Controller { get; private set; }

		protected abstract TViewController CreateController (TItemsView newElement, ItemsViewLayout layout);

		protected override void OnElementChanged (ElementChangedEventArgs<TItemsView> e)
		{
			if (e.NewElement != null) {
				// The layout here is a plain flow layout, unlike Xamarin.Forms, which builds it
				// from the element's ItemsLayout.
				Controller = CreateController (e.NewElement, new ItemsViewLayout ());
				SetNativeControl (Controller.View);
			}
			base.OnElementChanged (e);
		}
	}

	public static class PageExtensions
	{
		/// <summary>A page renderer holding the page, as its controller.</summary>
		public static UIViewController CreateViewController (this Page page)
		{
			var renderer = new PageRenderer ();
			renderer.SetElement (page);
			return renderer;
		}
	}
}
