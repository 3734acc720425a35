/*
 * Builds the rows of a summary breakdown list, each either a line of text or a card-type entry,
 * together with the font, color and separator settings they are drawn with. Callers use the static
 * factories, because the constructor is private. The constructor sets gray regular 14-point text
 * with a visible separator, and the header and footer factories then override part of that through
 * SetDesing. The row kind is set through ItemType, which also drives the two visibility flags the
 * view binds to.
 */
using BelviLix.Domain;
using Xamarin.Forms;

namespace BelviLix
{
    public class BindableSummaryBreakdowItem : BaseViewModel
    {

        /// <summary>
        /// A card row has null text, and its separator is hidden unless the caller asks for it.
        /// </summary>
        public static BindableSummaryBreakdowItem AsCard(CardType cardType, bool isSeparatorVisible = false)
        {
            return new BindableSummaryBreakdowItem(null, cardType, BindableSummaryBreakdowItemType.CardType) { IsSeparatorVisible = isSeparatorVisible };
        }

        /// <summary>
        /// Keeps every constructor default, so this row alone among the text rows shows its
        /// separator.
        /// </summary>
        public static BindableSummaryBreakdowItem AsText(string text)
        {
            return new BindableSummaryBreakdowItem(text, CardType.Unknown, BindableSummaryBreakdowItemType.Text);
        }

        public static BindableSummaryBreakdowItem AsHeader(string text, bool isSeparatorVisible)
        {
            var summaryItem = new BindableSummaryBreakdowItem(text, CardType.Unknown, BindableSummaryBreakdowItemType.Text);
            summaryItem.SetDesing(Fonts.SFProDisplayRegular, Colors.Gray1, 16);
            summaryItem.IsSeparatorVisible = isSeparatorVisible;
            return summaryItem;
        }

        /// <summary>
        /// Footers differ from plain text only by the semibold font and a hidden separator, and the
        /// total footer also uses red at 16 points.
        /// </summary>
        public static BindableSummaryBreakdowItem AsFooter(string text)
        {
            var summaryItem = new BindableSummaryBreakdowItem(text, CardType.Unknown, BindableSummaryBreakdowItemType.Text);
            summaryItem.SetDesing(Fonts.SFProDisplaySemibold, Colors.Gray1, 14);
            summaryItem.IsSeparatorVisible = false;
            return summaryItem;
        }

        public static BindableSummaryBreakdowItem AsTotalFooter(string text)
        {
            var summaryItem = new BindableSummaryBreakdowItem(text, CardType.Unknown, BindableSummaryBreakdowItemType.Text);
            summaryItem.SetDesing(Fonts.SFProDisplaySemibold, Colors.DefaultRed, 16);
            summaryItem.IsSeparatorVisible = false;
            return summaryItem;
        }

        private BindableSummaryBreakdowItem(string text, CardType cardType, BindableSummaryBreakdowItemType itemType)
        {
            Text = text;
            CardType = cardType;
            ItemType = itemType;
            TextColor = Colors.Gray1;
            FontSize = 14;
            FontFamiliy = Fonts.SFProDisplayRegular;
            IsSeparatorVisible = true;
        }

        string _text;
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        CardType _cardType;
        public CardType CardType
        {
            get => _cardType;
            set => SetProperty(ref _cardType, value);
        }

        private BindableSummaryBreakdowItemType _itemType;
        public BindableSummaryBreakdowItemType ItemType
        {
            get => _itemType;
            set
            {
                // The two derived flags are raised on every set, even when SetProperty finds the
                // value unchanged, so bindings always re-read them.
                SetProperty(ref _itemType, value);
                RaisePropertyChanged(nameof(IsCardTypeVisible));
                RaisePropertyChanged(nameof(IsTextVisible));
            }
        }

        public bool IsTextVisible => ItemType == BindableSummaryBreakdowItemType.Text;

        public bool IsCardTypeVisible => ItemType == BindableSummaryBreakdowItemType.CardType;

        private bool _isSeparatorVisible;
        public bool IsSeparatorVisible
        {
            get => _isSeparatorVisible;
            set => SetProperty(ref _isSeparatorVisible, value);
        }

        private Color _textColor;
        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        private double _fontSize;
        public double FontSize
        {
            get => _fontSize;
            set => SetProperty(ref _fontSize, value);
        }

        private string _fontFamiliy;
        public string FontFamiliy
        {
            get => _fontFamiliy;
            set => SetProperty(ref _fontFamiliy, value);
        }

        /// <summary>
        /// Changes only the settings given a meaningful value: an empty or null font, the default
        /// color, or a size of zero or less keeps the current one. For example, SetDesing(null,
        /// default(Color), 18) changes only the size, to 18. Because of this, the default color
        /// itself can never be applied here.
        /// </summary>
        public void SetDesing(string fontFamily, Color textColor = default(Color), double fontSize = 0)
        {
            if (!string.IsNullOrEmpty(fontFamily))
            {
                FontFamiliy = fontFamily;
            }

            if (textColor != default(Color))
            {
                TextColor = textColor;
            }

            if (fontSize > 0)
            {
                FontSize = fontSize;
            }
        }
    }
}
