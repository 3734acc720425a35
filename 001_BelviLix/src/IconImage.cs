using System;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A tappable icon (a field's tooltip); GridLink is the field it belongs to, whose grid row it
    /// shares.
    /// </summary>
    public class IconImage : Image
    {
        public event EventHandler Tapped;

        public IconImage()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => Tapped?.Invoke(this, e);
            GestureRecognizers.Add(tap);
        }

        public View GridLink { get; set; }
    }

    /// <summary>
    /// Entries laid out as form fields: text and numeric keyboards.
    /// </summary>
    public class TextKeyboardEntry : Entry
    {
        public TextKeyboardEntry() { Keyboard = Keyboard.Text; }
    }

    public class NumericKeyboardEntry : Entry
    {
        public NumericKeyboardEntry() { Keyboard = Keyboard.Numeric; }
    }

    /// <summary>
    /// Column spans of a three-column form grid.
    /// </summary>
    public enum GridThreeColumn
    {
        Single = 1,
        Double = 2,
        Triple = 3
    }

    public static class ViewTreeExtensions
    {
        /// <summary>
        /// True when the view is the ancestor itself or lies inside it.
        /// </summary>
        public static bool IsDescendantOf(this View view, Element ancestor)
        {
            for (Element e = view; e != null; e = e.Parent)
                if (e == ancestor) return true;
            return false;
        }
    }
}
