/*
 * Models the rows of an options popup as items or separators and picks a DataTemplate for each row
 * by its kind; OptionsView itself only passes its OptionsViewModel to the base page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public class OptionsViewTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ItemTemplate { get; set; }

        public DataTemplate SeparatorTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Any item that isn't a BindableOptionsViewItem throws NotSupportedException, so the
            // list bound to this selector must hold only these items.
            if (item is BindableOptionsViewItem b)
            {
                if (b.IsSeparator) return SeparatorTemplate;
                return ItemTemplate;
            }
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Instances are made only through AsItem and AsSeparator, since the constructor is private;
    /// selection starts false and is changed only by Select, Unselect or SelectState.
    /// </summary>
    public class BindableOptionsViewItem
    {
        private BindableOptionsViewItem(string dateText, bool isSeparator, object value)
        {
            Text = dateText;
            Value = value;
            IsSeparator = isSeparator;
        }
        public object Value { get; private set; }
        public bool IsSeparator { get; private set; }

        public bool IsSelected { get; private set; }

        public string Text { get; private set; }

        /// <summary>
        /// The number of the enum value (or int) the item stands for.
        /// </summary>
        public int ID => Value is Enum || Value is int ? Convert.ToInt32(Value) : -1;

        public enum State { NOT_SELECTED, SELECTED }

        /// <summary>
        /// Maps the bool to the enum both ways: setting SELECTED makes IsSelected true, any other
        /// value makes it false.
        /// </summary>
        public State SelectState { get => IsSelected ? State.SELECTED : State.NOT_SELECTED; set => IsSelected = value == State.SELECTED; }

        public void Select() => IsSelected = true;
        public void Unselect() => IsSelected = false;

        public static BindableOptionsViewItem AsItem(string text, object type) => new BindableOptionsViewItem(text, false, type);

        /// <summary>
        /// A separator has empty text and a null Value, so its ID is -1.
        /// </summary>
        public static BindableOptionsViewItem AsSeparator() => new BindableOptionsViewItem("", true, null);
    }

    public partial class OptionsView : BindablePopupPage<OptionsViewModel>
    {
        public OptionsView(OptionsViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
