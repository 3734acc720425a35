/*
 * Plain data holder implementing INavigationBarElements, describing a navigation bar's elements.
 * It covers a brand icon with size, file name and tap handler, a left icon and left text, and
 * right text. It also covers three right icons and a right icon placed next to left text. Each of
 * these elements has its own colour and tap handler. Only the first right icon also carries a
 * one-digit indicator. Properties are simple pass-throughs to fields, with no change notification,
 * so bindings are not told when a value changes after it is read.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
    public class NavigationBarElements : INavigationBarElements
    {
        /// <summary>
        /// Brand icon size is kept as two integers, with width and height set separately.
        /// </summary>
        private int _brandIconWidth;
        private int _brandIconHeight;
        private string _brandIconFileName;
        /// <summary>
        /// Tap handlers are stored as plain EventHandler delegates that callers read and invoke.
        /// </summary>
        private EventHandler _brandIconClick;
        private string _leftIcon;
        /// <summary>
        /// Each colour field can only be set from outside; every colour property below has a setter
        /// and no getter.
        /// </summary>
        private Color _leftIconColor;
        private EventHandler _leftIconClick;
        private string _leftText;
        private Color _leftTextColor;
        private EventHandler _leftTextClick;
        private string _rightText;
        private Color _rightTextColor;
        private EventHandler _rightTextClick;
        private string _rightIcon;
        private Color _rightIconColor;
        private EventHandler _rightIconClick;
        /// <summary>
        /// This is the only indicator slot; the second and third right icons have none.
        /// </summary>
        private IOneDigitIndicator _rightIconIndicator;
        /// <summary>
        /// The suffixes _2 and _3 mark extra right icons, each with the same icon, colour and
        /// handler trio as the first.
        /// </summary>
        private string _rightIcon_2;
        private Color _rightIconColor_2;
        private EventHandler _rightIconClick_2;
        private string _rightIcon_3;
        private Color _rightIconColor_3;
        private EventHandler _rightIconClick_3;
        /// <summary>
        /// An icon drawn with left text has a separate icon, colour and handler from the plain
        /// right icons.
        /// </summary>
        private string _rightIconWithLeftText;
        private Color _rightIconWithLeftTextColor;
        private EventHandler _rightIconWithLeftTextClick;

        /// <summary>
        /// A setter only stores the value and triggers nothing else.
        /// </summary>
        public int BrandIconWidth { get => _brandIconWidth; set => _brandIconWidth = value; }
        public int BrandIconHeight { get => _brandIconHeight; set => _brandIconHeight = value; }
        public string BrandIconFileName { get => _brandIconFileName; set => _brandIconFileName = value; }
        public EventHandler BrandIconClick { get => _brandIconClick; set => _brandIconClick = value; }
        public string LeftIcon { get => _leftIcon; set => _leftIcon = value; }
        /// <summary>
        /// Write-only: the colour can be assigned but not read back through the interface property.
        /// </summary>
        public Color LeftIconColor { set => _leftIconColor = value; }
        public EventHandler LeftIconClick { get => _leftIconClick; set => _leftIconClick = value; }
        public string LeftText { get => _leftText; set => _leftText = value; }
        public Color LeftTextColor { set => _leftTextColor = value; }
        public EventHandler LeftTextClick { get => _leftTextClick; set => _leftTextClick = value; }
        public string RightText { get => _rightText; set => _rightText = value; }
        public Color RightTextColor { set => _rightTextColor = value; }
        public EventHandler RightTextClick { get => _rightTextClick; set => _rightTextClick = value; }
        public string RightIcon { get => _rightIcon; set => _rightIcon = value; }
        public Color RightIconColor { set => _rightIconColor = value; }
        public EventHandler RightIconClick { get => _rightIconClick; set => _rightIconClick = value; }
        /// <summary>
        /// The indicator is held by reference, so changes to it are visible to anything holding the
        /// same object.
        /// </summary>
        public IOneDigitIndicator RightIconIndicator { get => _rightIconIndicator; set => _rightIconIndicator = value; }
        public string RightIcon_2 { get => _rightIcon_2; set => _rightIcon_2 = value; }
        public Color RightIconColor_2 { set => _rightIconColor_2 = value; }
        public EventHandler RightIconClick_2 { get => _rightIconClick_2; set => _rightIconClick_2 = value; }
        public string RightIcon_3 { get => _rightIcon_3; set => _rightIcon_3 = value; }
        public Color RightIconColor_3 { set => _rightIconColor_3 = value; }
        public EventHandler RightIconClick_3 { get => _rightIconClick_3; set => _rightIconClick_3 = value; }
        /// <summary>
        /// Like the other right icons, this one has an icon name, a write-only colour and a
        /// handler.
        /// </summary>
        public string RightIconWithLeftText { get => _rightIconWithLeftText; set => _rightIconWithLeftText = value; }
        public Color RightIconWithLeftTextColor { set => _rightIconWithLeftTextColor = value; }
        public EventHandler RightIconWithLeftTextClick { get => _rightIconWithLeftTextClick; set => _rightIconWithLeftTextClick = value; }
    }
}
