/*
 * Declares a filling Grid that carries spinner state as bindable properties: an item source and a
 * selected value, both two-way by default, and integer bounds, one-way, defaulting to 0 and 999.
 * The class has no layout or selection logic of its own, so any behaviour built on these values
 * must come from whatever binds to or renders it.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace BelviLix
{
    public class CKSpinner : Grid
    {
        public static readonly BindableProperty ItemSourceProperty
            = BindableProperty.Create("ItemSource", typeof(IEnumerable<object>), typeof(CKSpinner), null, BindingMode.TwoWay, null, null, null, null, null);

        /// <summary>
        /// Two-way by default, so a value set on the control flows back to the bound source.
        /// </summary>
        public static readonly BindableProperty SelectedValueProperty
            = BindableProperty.Create("SelectedValue", typeof(object), typeof(CKSpinner), null, BindingMode.TwoWay, null, null, null, null, null);

        public static readonly BindableProperty MinimumValueProperty
            = BindableProperty.Create("MinimumValue", typeof(int), typeof(CKSpinner), 0, BindingMode.OneWay, null);

        /// <summary>
        /// Nothing in this class relates the two bounds to each other or to SelectedValue.
        /// </summary>
        public static readonly BindableProperty MaximumValueProperty
            = BindableProperty.Create("MaximumValue", typeof(int), typeof(CKSpinner), 999, BindingMode.OneWay, null);

        public object SelectedValue
        {
            get => base.GetValue(SelectedValueProperty);
            set => base.SetValue(SelectedValueProperty, value);
        }

        public IEnumerable<object> ItemSource
        {
            get => (IEnumerable<object>)base.GetValue(ItemSourceProperty);
            set => base.SetValue(ItemSourceProperty, value);
        }

        public int MinimumValue
        {
            // Unboxing works before any value is set because the property defaults to 0.
            get => (int)base.GetValue(MinimumValueProperty);
            set => base.SetValue(MinimumValueProperty, value);
        }

        public int MaximumValue
        {
            get => (int)base.GetValue(MaximumValueProperty);
            set => base.SetValue(MaximumValueProperty, value);
        }

        public CKSpinner()
        {
            VerticalOptions = LayoutOptions.FillAndExpand;
            HorizontalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
