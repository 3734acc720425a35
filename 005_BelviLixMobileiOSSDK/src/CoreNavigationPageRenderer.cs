/*
 * Customises the iOS navigation bar for pages that sit under a CKNavigationPage. On each push it
 * sets the bar's separator colour, rebuilds the left and right bar buttons from the page's
 * NavStyle and view model, and puts a brand image in the title area. Settings come from the
 * nearest CKNavigationPage, found by walking up the pushed page's Parent chain. The renderer also
 * listens to the navigation page's PropertyChanged, so a later NavStyle change rebuilds the
 * buttons without a push. Buttons are UIButtons wrapped in UIBarButtonItems, with images fetched
 * through ImageProvider; a single right image can also carry a red digit badge.
 */
using BelviLix.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Math = System.Math;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CoreNavigationPageRenderer : NavigationRenderer
    {
        /// <summary>
        /// Resolved once from the DI container in the constructor and used only to log which
        /// navigation style was applied.
        /// </summary>
        private readonly ILogger Logger;

        public CoreNavigationPageRenderer()
        {
            Logger = DIContainer.Instance.Resolve<ILogger>();
        }

        /// <summary>
        /// The base push task is started first but awaited last, so the separator, bar buttons and
        /// brand icon are applied without waiting for the push to finish; the returned bool is the
        /// base push's own result.
        /// </summary>
        protected override async Task<bool> OnPushAsync(Page page, bool animated)
        {
            var result = base.OnPushAsync(page, animated);

            TryHideSeparator(page);

            SetNavigationBarContent(page);
            // Unlike the two steps above, SetBrandIcon reads the renderer's own Element rather
            // than the pushed page.
            SetBrandIcon();

            return await result;
        }

        /// <summary>
        /// Sets the shadow colour, which UIKit draws as the thin line under the bar, on the
        /// compact, scroll-edge and standard appearances. It uses clear when
        /// HideNavigationBarSeparator is set and NavigationBarSeparatorColor otherwise. Nothing
        /// changes when no CKNavigationPage is found above the page.
        /// </summary>
        private void TryHideSeparator(Page page)
        {
            var navPage = FindCoreNavigationPage(page);

            if (navPage != null)
            {
                if (navPage.HideNavigationBarSeparator)
                {
                    // Each appearance is set in its own TrySet call, so an exception from one is
                    // swallowed without skipping the other two.
                    this.TrySet(() => { if (NavigationBar?.CompactAppearance != null) NavigationBar.CompactAppearance.ShadowColor = UIKit.UIColor.Clear; });
                    this.TrySet(() => { if (NavigationBar?.ScrollEdgeAppearance != null) NavigationBar.ScrollEdgeAppearance.ShadowColor = UIKit.UIColor.Clear; });
                    this.TrySet(() => { if (NavigationBar?.StandardAppearance != null) NavigationBar.StandardAppearance.ShadowColor = UIKit.UIColor.Clear; });
                }
                else
                {
                    this.TrySet(() => { if (NavigationBar?.CompactAppearance != null) NavigationBar.CompactAppearance.ShadowColor = navPage.NavigationBarSeparatorColor.ToUIColor(); });
                    this.TrySet(() => { if (NavigationBar?.ScrollEdgeAppearance != null) NavigationBar.ScrollEdgeAppearance.ShadowColor = navPage.NavigationBarSeparatorColor.ToUIColor(); });
                    this.TrySet(() => { if (NavigationBar?.StandardAppearance != null) NavigationBar.StandardAppearance.ShadowColor = navPage.NavigationBarSeparatorColor.ToUIColor(); });
                }
            }
        }

        /// <summary>
        /// Moves the PropertyChanged subscription from the old CKNavigationPage to the new one, so
        /// a replaced element no longer triggers bar rebuilds on this renderer.
        /// </summary>
        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);

            if (e.OldElement is CKNavigationPage oldElement)
            {
                oldElement.PropertyChanged -= NewElement_PropertyChanged;
            }

            if (e.NewElement is CKNavigationPage newElement)
            {
                newElement.PropertyChanged += NewElement_PropertyChanged;
            }
        }

        /// <summary>
        /// Only NavStyle changes are handled. The renderer's Element is passed in, so
        /// FindCoreNavigationPage returns it at once. The brand icon and separator are not
        /// reapplied here.
        /// </summary>
        private void NewElement_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(CKNavigationPage.NavStyle):
                    SetNavigationBarContent(Element as CKNavigationPage);
                    break;
            }
        }

        /// <summary>
        /// Returns the page itself if it is a CKNavigationPage and otherwise recurses through
        /// Parent. It returns null once a parent is not a Page or the chain ends, so pages outside
        /// any CKNavigationPage get no bar customisation.
        /// </summary>
        private CKNavigationPage FindCoreNavigationPage(Xamarin.Forms.Page page)
        {
            if (page == null) return null;
            if (page is CKNavigationPage navPage) return navPage;
            return FindCoreNavigationPage(page.Parent as Xamarin.Forms.Page);
        }

        /// <summary>
        /// Shows the brand image only when NavBrandIcon is non-blank and both BrandIconWidth and
        /// BrandIconHeight are above zero; otherwise the current TitleView is left as it is. With a
        /// BrandIconClick handler the image is wrapped as a tappable control, otherwise as a plain
        /// view, in both cases sized to width by height.
        /// </summary>
        private void SetBrandIcon()
        {
            if (Element is CKNavigationPage navPage)
            {
                if (!string.IsNullOrWhiteSpace(navPage.NavBrandIcon) && navPage.BrandIconHeight > 0 && navPage.BrandIconWidth > 0)
                {
                    UIView brandIcon = null;
                    if (navPage.BrandIconClick != null)
                    {
                        brandIcon = ImageProvider.ProvideClickableImage(navPage.NavBrandIcon, navPage.BrandIconWidth, navPage.BrandIconHeight, navPage.BrandIconClick);
                    }
                    else
                    {
                        brandIcon = ImageProvider.ProvideImage(navPage.NavBrandIcon, navPage.BrandIconWidth, navPage.BrandIconHeight);
                    }
                    // Replaces the top view controller's title view, so the brand image is shown
                    // in place of a text title.
                    this.TopViewController.NavigationItem.TitleView = brandIcon;
                }
            }
        }

        /// <summary>
        /// Clears the top view controller's bar buttons, then maps NavStyle to Setup's flags in the
        /// order leftText, leftImage, rightText, rightImage, rightImage2, rightImageLeftText,
        /// rightImage3. For example, LeftImageLeftText_RightImageRightImageRightImage3 passes true,
        /// true, false, true, true, false, true: one left button holding icon and text, and three
        /// right icon buttons.
        /// </summary>
        private void SetNavigationBarContent(Page page)
        {
            var navPage = FindCoreNavigationPage(page);

            if (navPage != null)
            {
                // first, clear everything out
                if (this.TopViewController?.NavigationItem != null)
                {
                    // Both the single and the array forms are reset because Setup may set either
                    // one, and a previous style's buttons would otherwise remain.
                    this.TopViewController.NavigationItem.LeftBarButtonItem = null;
                    this.TopViewController.NavigationItem.LeftBarButtonItems = new UIBarButtonItem[0];

                    this.TopViewController.NavigationItem.RightBarButtonItem = null;
                    this.TopViewController.NavigationItem.RightBarButtonItems = new UIBarButtonItem[0];
                }

                switch (navPage.NavStyle)
                {
                    // Besides the clearing above, this hides the back button without animation, so
                    // the bar shows no buttons at all.
                    case NavigationStyle.None:
                        Logger.LogMessage("Nav bar update - no content");
                        this.TopViewController.NavigationItem.SetHidesBackButton(true, false);
                        break;
                    // Keeps only the clearing done above; unlike None, the back button is not
                    // hidden.
                    case NavigationStyle.None_ClearNavBar:
                        Logger.LogMessage("Nav bar update - clearing nav bar");
                        break;
                    case NavigationStyle.LeftImage:
                        Logger.LogMessage("Nav bar update - setting left image");
                        Setup(navPage.NavViewModel, false, true, false, false);
                        break;
                    case NavigationStyle.LeftImageLeftText:
                        Logger.LogMessage("Nav bar update - setting left image and text");
                        Setup(navPage.NavViewModel, true, true, false, false);
                        break;
                    case NavigationStyle.LeftImageLeftText_RightText:
                        Logger.LogMessage("Nav bar update - setting left image and text, with right text");
                        Setup(navPage.NavViewModel, true, true, true, false);
                        break;
                    case NavigationStyle.LeftText:
                        Logger.LogMessage("Nav bar update - setting left text");
                        Setup(navPage.NavViewModel, true, false, false, false);
                        break;
                    case NavigationStyle.LeftText_RightImage:
                        Logger.LogMessage("Nav bar update - setting left text, right image");
                        Setup(navPage.NavViewModel, true, false, false, true);
                        break;
                    case NavigationStyle.LeftImage_RightImage:
                        Logger.LogMessage("Nav bar update - seting left image with right text");
                        Setup(navPage.NavViewModel, false, true, false, true);
                        break;
                    case NavigationStyle.LeftImage_RightText:
                        Logger.LogMessage("Nav bar update - setting left image, right text");
                        Setup(navPage.NavViewModel, false, true, true, false);
                        break;
                    case NavigationStyle.LeftImageLeftText_RightImage:
                        Logger.LogMessage("Nav bar update - setting left image with text, right image");
                        Setup(navPage.NavViewModel, true, true, false, true);
                        break;
                    case NavigationStyle.LeftImage_RightImageRightText:
                        Logger.LogMessage("Nav bar update - setting leftimage & right image with text");
                        Setup(navPage.NavViewModel, false, true, true, true);
                        break;
                    case NavigationStyle.RightImageRightText:
                        Logger.LogMessage("Nav bar update - setting right image with text");
                        Setup(navPage.NavViewModel, false, false, true, true);
                        break;
                    case NavigationStyle.RightImage_RightIconLeftText:
                        Logger.LogMessage("Nav bar update - updating right image with left text");
                        // Only rightImageLeftText is set, which makes Setup add a right icon
                        // button followed by a separate text button; no left button is added.
                        Setup(navPage.NavViewModel, false, false, false, false, false, true);
                        break;
                    case NavigationStyle.RightImage:
                        Logger.LogMessage("Nav bar update - updating right image");
                        Setup(navPage.NavViewModel, false, false, false, true);
                        break;
                    case NavigationStyle.RightImage_RightImage2:
                        Logger.LogMessage("Nav bar update - 2 right images");
                        Setup(navPage.NavViewModel, false, false, false, true, true);
                        break;
                    case NavigationStyle.LeftText_RightImage_RightText:
                        Logger.LogMessage("Nav bar update - left text, right image, right text");
                        Setup(navPage.NavViewModel, true, false, true, true);
                        break;
                    case NavigationStyle.LeftText_RightImage_RightImage2:
                        Logger.LogMessage("Nav bar update - left text, right image, right image 2");
                        Setup(navPage.NavViewModel, true, false, false, true, true);
                        break;
                    case NavigationStyle.LeftImageLeftText_LeftText:
                        Logger.LogMessage("Nav bar update - leftImage, left text, righticon with left text");
                        // Same right-side pair as RightImage_RightIconLeftText, plus a left button
                        // holding both icon and text.
                        Setup(navPage.NavViewModel, true, true, false, false, false, true);
                        break;
                    case NavigationStyle.LeftText_LeftText:
                        Logger.LogMessage("Nav bar update - leftImage, left text, righticon with left text");
                        Setup(navPage.NavViewModel, true, false, false, false, false, true);
                        break;
                    case NavigationStyle.RightText:
                        Logger.LogMessage("Nav bar update - right text");
                        Setup(navPage.NavViewModel, false, false, true, false);
                        break;
                    case NavigationStyle.LeftImage_RightImageRightImage2:
                        Logger.LogMessage("Nav bar update - left image, right image, right image 2");
                        Setup(navPage.NavViewModel, false, true, false, true, true);
                        break;
                    case NavigationStyle.LeftImageLeftText_RightImageRightText:
                        Logger.LogMessage("Nav bar update - left image, lef text, right image, right text");
                        Setup(navPage.NavViewModel, true, true, true, true);
                        break;
                    case NavigationStyle.LeftImageLeftText_RightImageRightImage2:
                        Logger.LogMessage("Nav bar update - left image, left text, right image, right image 2");
                        Setup(navPage.NavViewModel, true, true, false, true, true);
                        break;
                    case NavigationStyle.LeftImageLeftText_RightImageRightImageRightImage3:
                        Logger.LogMessage("Nav bar update - left image, left text, right image, right image 2, right image 3");
                        // rightImage3 is the last positional flag, so the false before it keeps
                        // rightImageLeftText off and the right side gets icon, icon 2 and icon 3.
                        Setup(navPage.NavViewModel, true, true, false, true, true, false, true);
                        break;
                    case NavigationStyle.RightImage_RightImage2_RightImage3:
                        Logger.LogMessage("Nav bar update - right image, right image 2, right image 3");
                        Setup(navPage.NavViewModel, false, false, false, true, true, false, true);
                        break;
                    case NavigationStyle.LeftText_RightText:
                        Logger.LogMessage("Nav bar update - left text, right text");
                        Setup(navPage.NavViewModel, true, false, true, false);
                        break;
                    default:
                        // Unlisted styles leave the bar cleared and are reported through
                        // Guard.ThrowInNonRelease with the style name.
                        BelviLix.Data.Guard.ThrowInNonRelease<NotImplementedException>(navPage.NavStyle + " is not implemented");
                        break;
                }
            }
        }

        /// <summary>
        /// Builds bar buttons from the view model's icon, text, colour and click properties
        /// according to the flags. The left side gets at most one button: icon with text takes
        /// priority over icon alone, which takes priority over text alone. Right buttons are
        /// collected in order and assigned at the end, with rightImage2 and rightImage3 appended
        /// after whichever first right button was made.
        /// </summary>
        private void Setup(INavigableViewModel viewModel, bool leftText, bool leftImage, bool rightText, bool rightImage, bool rightImage2 = false, bool rightImageLeftText = false, bool rightImage3 = false)
        {
            var vc = this.TopViewController;

            // The combined and icon-only left buttons fire LeftIconClick, while the text-only
            // button fires LeftTextClick.
            if (leftImage && leftText)
            {
                var leftButton = GenerateButtonWithWidhtConstraint(viewModel, viewModel.LeftIcon, viewModel.LeftIconColor, viewModel.LeftText, viewModel.LeftTextColor, viewModel.LeftIconClick);
                vc.NavigationItem.LeftBarButtonItem = leftButton;
            }
            else if (leftImage)
            {
                var leftButton = GenerateButtonWithWidhtConstraint(viewModel, viewModel.LeftIcon, viewModel.LeftIconColor, null, Color.Default, viewModel.LeftIconClick);
                vc.NavigationItem.LeftBarButtonItem = leftButton;
            }
            else if (leftText)
            {
                var leftButton = GenerateButtonWithWidhtConstraint(viewModel, null, Color.Default, viewModel.LeftText, viewModel.LeftTextColor, viewModel.LeftTextClick);
                vc.NavigationItem.LeftBarButtonItem = leftButton;
            }

            var rights = new List<UIBarButtonItem>();
            // rightImageLeftText takes priority over rightImage and rightText. It adds an icon
            // button wired to RightIconClick, then a separate text button built from the
            // RightIconWithLeftText properties.
            if (rightImageLeftText)
            {
                var rightButton = GenerateButton(viewModel.RightIcon, viewModel.RightIconColor, null, Color.Default, viewModel.RightIconClick);
                rights.Add(rightButton);

                var rightButtonLeftText = GenerateButton(null, Color.Default, viewModel.RightIconWithLeftText, viewModel.RightIconWithLeftTextColor, viewModel.RightIconWithLeftTextClick);
                rights.Add(rightButtonLeftText);
            }
            else if (rightImage && rightText)
            {
                // A right button with both icon and text fires RightTextClick, not RightIconClick.
                var rightButton = GenerateButton(viewModel.RightIcon, viewModel.RightIconColor, viewModel.RightText, viewModel.RightTextColor, viewModel.RightTextClick);
                rights.Add(rightButton);
            }
            else if (rightImage)
            {
                var rightButton = GenerateButton(viewModel.RightIcon, viewModel.RightIconColor, null, Color.Default, viewModel.RightIconClick);
                // Only this icon-only right button can carry the indicator badge.
                TrySetupRightImageIndicator(viewModel, rightButton);
                rights.Add(rightButton);
            }
            else if (rightText)
            {
                var rightButton = GenerateButton(null, Color.Default, viewModel.RightText, viewModel.RightTextColor, viewModel.RightTextClick);
                rights.Add(rightButton);
            }

            if (rightImage2)
            {
                var rightButton = GenerateButton(viewModel.RightIcon_2, viewModel.RightIconColor_2, null, Color.Default, viewModel.RightIconClick_2);
                rights.Add(rightButton);
            }

            if (rightImage3)
            {
                var rightButton = GenerateButton(viewModel.RightIcon_3, viewModel.RightIconColor_3, null, Color.Default, viewModel.RightIconClick_3);
                rights.Add(rightButton);
            }

            // With one button the single-item property is used; otherwise the array is set. UIKit
            // places the array's first item at the far right, so the first button added sits
            // outermost.
            if (rights != null && rights.Any())
            {
                if (rights.Count() == 1)
                {
                    vc.NavigationItem.RightBarButtonItem = rights.First();
                }
                else
                {
                    vc.NavigationItem.RightBarButtonItems = rights.ToArray();
                }
            }
        }

        /// <summary>
        /// Makes a system-type UIButton holding the image, the text or both, wrapped as the custom
        /// view of a bar item. Colours equal to Color.Default are not applied, so the button keeps
        /// its inherited tint and title colour. 4-point left and right content insets pad each
        /// button, and a null click leaves the button with no action.
        /// </summary>
        private UIBarButtonItem GenerateButton(string imageName, Color imageColor, string text, Color textColor, EventHandler click)
        {
            var button = new UIButton(UIButtonType.System);

            if (!string.IsNullOrEmpty(imageName))
            {
                var image = ImageProvider.ProvideImage(imageName);

                if (imageColor != Color.Default) button.TintColor = imageColor.ToUIColor();
                button.SetImage(image, UIControlState.Normal);
            }

            if (!string.IsNullOrEmpty(text))
            {
                button.SetTitle(text, UIControlState.Normal);

                if (textColor != Color.Default) button.SetTitleColor(textColor.ToUIColor(), UIControlState.Normal);
            }

            button.ContentEdgeInsets = new UIEdgeInsets(0, 4, 0, 4);
            if (click != null)
            {
                button.AddTarget(click, UIControlEvent.TouchUpInside);
            }

            return new UIBarButtonItem(button);
        }

        /// <summary>
        /// Works like GenerateButton but without content insets. When there is text, the title is
        /// shifted 4 points right of the image. If the view model also defines a brand icon with a
        /// non-blank file name and positive size, the button's width is capped so it stays clear of
        /// the brand image, and long text is truncated at its end.
        /// </summary>
        private UIBarButtonItem GenerateButtonWithWidhtConstraint(INavigableViewModel viewModel, string imageName, Color imageColor, string text, Color textColor, EventHandler click)
        {
            var button = new UIButton(UIButtonType.System);

            if (!string.IsNullOrEmpty(imageName))
            {
                var image = ImageProvider.ProvideImage(imageName);

                if (imageColor != Color.Default) button.TintColor = imageColor.ToUIColor();
                button.SetImage(image, UIControlState.Normal);
            }

            if (!string.IsNullOrEmpty(text))
            {
                button.TitleEdgeInsets = new UIEdgeInsets(0, 4, 0, -4);
                button.SetTitle(text, UIControlState.Normal);
                if (textColor != Color.Default) button.SetTitleColor(textColor.ToUIColor(), UIControlState.Normal);
                if (!string.IsNullOrWhiteSpace(viewModel.BrandIconFileName) && viewModel.BrandIconHeight > 0 && viewModel.BrandIconWidth > 0)
                {
                    button.TitleLabel.LineBreakMode = UILineBreakMode.TailTruncation;
                    var brandLogoSpacing = 25;//padding between barbutton & brand logo
                    // Half the navigation controller's view width, minus the brand icon width,
                    // minus the spacing. For a 375-point width and a 100-point icon: 187.5 - 100 -
                    // 25 = 62.5 points.
                    nfloat maxButtonWidth = (TopViewController.NavigationController.View.Frame.Width) / 2 - (nfloat)viewModel.BrandIconWidth - brandLogoSpacing;
                    NSLayoutConstraint.ActivateConstraints(new NSLayoutConstraint[] {
                        button.WidthAnchor.ConstraintLessThanOrEqualTo(maxButtonWidth)
                    });
                }
            }

            if (click != null)
            {
                button.AddTarget(click, UIControlEvent.TouchUpInside);
            }

            return new UIBarButtonItem(button);
        }

        /// <summary>
        /// Adds a red circular badge with a white border, showing RightIconIndicator.Digit, to the
        /// bar item's custom view, which is the UIButton built by GenerateButton. Nothing happens
        /// when the indicator or its Position is null. TopRight is the only position drawn; any
        /// other is reported through Guard.ThrowInNonRelease.
        /// </summary>
        private void TrySetupRightImageIndicator(INavigableViewModel navPage, UIBarButtonItem indicatorContainer)
        {
            if (navPage.RightIconIndicator != null)
            {
                if (navPage.RightIconIndicator.Position.HasValue)
                {
                    if (navPage.RightIconIndicator.Position == IndicatorPosition.TopRight)
                    {
                        var width = 11;
                        var height = 11;
                        // The font size comes from the 11-point badge height: Math.Floor(11 /
                        // 1.42) = Math.Floor(7.75) = 7 points.
                        var descreteAdj = (int)Math.Floor(height / 1.42);

                        var digitLabel = new UILabel();
                        digitLabel.Frame = new CoreGraphics.CGRect(0, 0, width, height);
                        // The centre is at (11 + 5.5 + 2, 5.5) = (18.5, 5.5) in the button's
                        // coordinates, which puts the badge's top edge at y = 0 and its left edge
                        // at x = 13.
                        digitLabel.Center = new CoreGraphics.CGPoint(width + (width / 2.0) + 2, height / 2.0);
                        digitLabel.Layer.BorderColor = UIColor.White.CGColor;
                        digitLabel.Layer.BorderWidth = 1;
                        digitLabel.BackgroundColor = UIColor.Red;
                        // A corner radius of half the 11-point side, together with MasksToBounds,
                        // clips the square label to a circle.
                        digitLabel.Layer.CornerRadius = (nfloat)(width / 2.0);
                        digitLabel.Layer.MasksToBounds = true;

                        digitLabel.Text = navPage.RightIconIndicator.Digit.ToString();
                        digitLabel.TextAlignment = UITextAlignment.Center;
                        digitLabel.TextColor = UIColor.White;
                        digitLabel.Font = UIFont.BoldSystemFontOfSize(descreteAdj);

                        indicatorContainer.CustomView.Add(digitLabel);
                    }
                    else
                    {
                        BelviLix.Data.Guard.ThrowInNonRelease<ArgumentException>($"Unsupported indicator position {navPage.RightIconIndicator.Position}");
                    }
                }
            }
        }
    }
}
