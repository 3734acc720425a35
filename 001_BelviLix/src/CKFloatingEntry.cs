/*
 * Wraps one CKEntry in a three-row grid: a floating label, the entry, and an error line. Text
 * flows both ways. Typing sets the bindable Text, and a bound Text is pushed into the entry only
 * when it differs, so the two never feed each other. Each other bindable property copies its new
 * value onto the entry or the label when it changes. UpdatePlaceholders runs at construction and
 * whenever the text, either placeholder or the required flag changes, and it decides where the
 * placeholder shows.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// An entry whose placeholder floats above the text once there is text, with a second
    /// placeholder shown in the empty field and an error line below. The entry itself is
    /// InputField; the styling properties are passed on to it.
    /// </summary>
    public class CKFloatingEntry : ContentView, IFocusableTarget
    {
        /// <summary>
        /// Created with the view and never replaced, so the handlers the constructor attaches to it
        /// stay attached for the view's lifetime.
        /// </summary>
        public CKEntry InputField { get; } = new CKEntry();

        /// <summary>
        /// Behaviors added here attach to the inner entry, where the typing happens, not to this
        /// wrapper.
        /// </summary>
        public IList<Behavior> EntryBehaviors => InputField.Behaviors;

        public void InvokeFocus() => InputField.Focus();

        /// <summary>
        /// Raised after the focus highlight is applied, with this wrapper as sender rather than the
        /// inner entry.
        /// </summary>
        public event EventHandler<FocusEventArgs> OnFocus;

        private readonly Label placeholderLabel = new Label();
        /// <summary>
        /// Hidden from the start. Its Auto row sizes to content, so the line takes no space until
        /// ErrorText is non-empty.
        /// </summary>
        private readonly Label errorLabel = new Label { IsVisible = false };

        public CKFloatingEntry()
        {
            // Row 0 holds the floating label, row 1 the entry and row 2 the error line. Each row
            // is sized to its content and there is no gap between rows.
            var grid = new Grid { RowSpacing = 0 };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.Children.Add(placeholderLabel, 0, 0);
            grid.Children.Add(InputField, 0, 1);
            grid.Children.Add(errorLabel, 0, 2);
            Content = grid;

            // Copies each keystroke into Text so bindings see it. The TextProperty handler then
            // finds the entry already holding that value and doesn't write it back.
            InputField.TextChanged += (s, e) =>
            {
                Text = e.NewTextValue;
                UpdatePlaceholders();
            };
            // Applies the highlight before forwarding the focus event, so handlers of OnFocus see
            // the focused look already set.
            InputField.Focused += (s, e) => { UpdateFocusColor(true); OnFocus?.Invoke(this, e); };
            InputField.Unfocused += (s, e) => UpdateFocusColor(false);
            // Pressing return moves focus to Next when one is set. The last entry of a chain, with
            // Next null, does nothing.
            InputField.Completed += (s, e) => Next?.InputField.Focus();
            // Applies the placeholder state before any property is set, so a fresh view with no
            // text starts with an empty floating label.
            UpdatePlaceholders();
        }

        /// <summary>
        /// Builds each bindable property with a handler that casts the view and the new value and
        /// hands them to apply. Xamarin.Forms calls that handler only when the value changes. A
        /// property left at its default never runs apply, and the inner entry keeps its own
        /// setting.
        /// </summary>
        private static BindableProperty Create<T>(string name, Action<CKFloatingEntry, T> apply, T defaultValue = default, BindingMode mode = BindingMode.OneWay)
        {
            return BindableProperty.Create(name, typeof(T), typeof(CKFloatingEntry), defaultValue, mode,
                propertyChanged: (b, o, n) => apply((CKFloatingEntry)b, (T)n));
        }

        /// <summary>
        /// Two-way so typing reaches the bound source. The inequality check keeps a value that came
        /// from the entry itself from being set on it again, which would raise TextChanged once
        /// more.
        /// </summary>
        public static readonly BindableProperty TextProperty = Create<string>(nameof(Text), (e, v) => { if (e.InputField.Text != v) e.InputField.Text = v; }, mode: BindingMode.TwoWay);
        /// <summary>
        /// Either placeholder changing re-runs the placeholder logic, since the text of both the
        /// label and the entry placeholder depends on both values.
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty = Create<string>(nameof(Placeholder), (e, v) => e.UpdatePlaceholders());
        public static readonly BindableProperty SecondPlaceholderProperty = Create<string>(nameof(SecondPlaceholder), (e, v) => e.UpdatePlaceholders());
        /// <summary>
        /// Colors whatever placeholder the empty entry shows, which is the main placeholder when no
        /// second one is set.
        /// </summary>
        public static readonly BindableProperty SecondPlaceholderColorProperty = Create<Color>(nameof(SecondPlaceholderColor), (e, v) => e.InputField.PlaceholderColor = v, Color.Default);
        /// <summary>
        /// Colors only the floating label above the text, not the placeholder inside the empty
        /// entry.
        /// </summary>
        public static readonly BindableProperty PlaceholderColorProperty = Create<Color>(nameof(PlaceholderColor), (e, v) => e.placeholderLabel.TextColor = v, Color.Default);
        public static readonly BindableProperty PlaceholderFontSizeProperty = Create<double>(nameof(PlaceholderFontSize), (e, v) => e.placeholderLabel.FontSize = v, 14d);
        public static readonly BindableProperty PlaceholderFontFamilyProperty = Create<string>(nameof(PlaceholderFontFamily), (e, v) => e.placeholderLabel.FontFamily = v);
        public static readonly BindableProperty TextColorProperty = Create<Color>(nameof(TextColor), (e, v) => e.InputField.TextColor = v, Color.Default);
        public static readonly BindableProperty TextFontFamilyProperty = Create<string>(nameof(TextFontFamily), (e, v) => e.InputField.FontFamily = v);
        public static readonly BindableProperty FontSizeProperty = Create<double>(nameof(FontSize), (e, v) => e.InputField.FontSize = v, 14d);
        public static readonly BindableProperty HorizontalTextAlignmentProperty = Create<TextAlignment>(nameof(HorizontalTextAlignment), (e, v) => e.InputField.HorizontalTextAlignment = v);
        public static readonly BindableProperty KeyboardProperty = Create<Keyboard>(nameof(Keyboard), (e, v) => e.InputField.Keyboard = v, Keyboard.Default);
        public static readonly BindableProperty IsPasswordProperty = Create<bool>(nameof(IsPassword), (e, v) => e.InputField.IsPassword = v);
        public static readonly BindableProperty IsReadOnlyProperty = Create<bool>(nameof(IsReadOnly), (e, v) => e.InputField.IsReadOnly = v);
        public static readonly BindableProperty ReturnTypeProperty = Create<ReturnType>(nameof(ReturnType), (e, v) => e.InputField.ReturnType = v);
        public static readonly BindableProperty CursorColorProperty = Create<Color>(nameof(CursorColor), (e, v) => e.InputField.CursorColor = v, Color.Default);
        public static readonly BindableProperty DrawUnderlineProperty = Create<bool>(nameof(DrawUnderline), (e, v) => e.InputField.DrawUnderline = v);
        public static readonly BindableProperty UnderlineFocusedColorProperty = Create<Color>(nameof(UnderlineFocusedColor), (e, v) => e.InputField.UnderlineFocusedColor = v, Color.Default);
        public static readonly BindableProperty UnderlineUnfocusedColorProperty = Create<Color>(nameof(UnderlineUnfocusedColor), (e, v) => e.InputField.UnderlineUnfocusedColor = v, Color.Default);
        public static readonly BindableProperty UnderlineSpacingProperty = Create<double>(nameof(UnderlineSpacing), (e, v) => e.InputField.UnderlineSpacing = v);
        public static readonly BindableProperty TextChangedCommandProperty = Create<Command<TextChangedEventArgs>>(nameof(TextChangedCommand), (e, v) => e.InputField.TextChangedCommand = v);
        public static readonly BindableProperty InputDefaultMarginProperty = Create<Thickness>(nameof(InputDefaultMargin), (e, v) => e.InputField.Margin = v);
        public static readonly BindableProperty InputRightInsetProperty = Create<double>(nameof(InputRightInset), (e, v) => e.InputField.TextRightInset = v);
        /// <summary>
        /// Re-applies the highlight at once when the entry is focused, so a new color shows without
        /// waiting for the next focus change. An unfocused entry stays transparent.
        /// </summary>
        public static readonly BindableProperty InputFocusedHighlightColorProperty = Create<Color>(nameof(InputFocusedHighlightColor), (e, v) => e.UpdateFocusColor(e.InputField.IsFocused), Color.Default);
        public static readonly BindableProperty BackgroundColorDisabledProperty = Create<Color>(nameof(BackgroundColorDisabled), (e, v) => { }, Color.Default);
        /// <summary>
        /// Any non-empty text shows the error line, and null or "" hides it again.
        /// </summary>
        public static readonly BindableProperty ErrorTextProperty = Create<string>(nameof(ErrorText), (e, v) =>
        {
            e.errorLabel.Text = v;
            e.errorLabel.IsVisible = !string.IsNullOrEmpty(v);
        });
        /// <summary>
        /// Re-runs the placeholder logic so the " *" mark is added or removed as soon as the flag
        /// changes.
        /// </summary>
        public static readonly BindableProperty IsRequiredProperty = Create<bool>(nameof(IsRequired), (e, v) => e.UpdatePlaceholders());
        public static readonly BindableProperty CanadianLocalizationTypeProperty = Create<string>(nameof(CanadianLocalizationType), (e, v) => { });

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public string SecondPlaceholder { get => (string)GetValue(SecondPlaceholderProperty); set => SetValue(SecondPlaceholderProperty, value); }
        public Color SecondPlaceholderColor { get => (Color)GetValue(SecondPlaceholderColorProperty); set => SetValue(SecondPlaceholderColorProperty, value); }
        public Color PlaceholderColor { get => (Color)GetValue(PlaceholderColorProperty); set => SetValue(PlaceholderColorProperty, value); }
        public double PlaceholderFontSize { get => (double)GetValue(PlaceholderFontSizeProperty); set => SetValue(PlaceholderFontSizeProperty, value); }
        public string PlaceholderFontFamily { get => (string)GetValue(PlaceholderFontFamilyProperty); set => SetValue(PlaceholderFontFamilyProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public string TextFontFamily { get => (string)GetValue(TextFontFamilyProperty); set => SetValue(TextFontFamilyProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }
        public bool IsPassword { get => (bool)GetValue(IsPasswordProperty); set => SetValue(IsPasswordProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public ReturnType ReturnType { get => (ReturnType)GetValue(ReturnTypeProperty); set => SetValue(ReturnTypeProperty, value); }
        public Color CursorColor { get => (Color)GetValue(CursorColorProperty); set => SetValue(CursorColorProperty, value); }
        public bool DrawUnderline { get => (bool)GetValue(DrawUnderlineProperty); set => SetValue(DrawUnderlineProperty, value); }
        public Color UnderlineFocusedColor { get => (Color)GetValue(UnderlineFocusedColorProperty); set => SetValue(UnderlineFocusedColorProperty, value); }
        public Color UnderlineUnfocusedColor { get => (Color)GetValue(UnderlineUnfocusedColorProperty); set => SetValue(UnderlineUnfocusedColorProperty, value); }
        public double UnderlineSpacing { get => (double)GetValue(UnderlineSpacingProperty); set => SetValue(UnderlineSpacingProperty, value); }
        public Command<TextChangedEventArgs> TextChangedCommand { get => (Command<TextChangedEventArgs>)GetValue(TextChangedCommandProperty); set => SetValue(TextChangedCommandProperty, value); }
        public Thickness InputDefaultMargin { get => (Thickness)GetValue(InputDefaultMarginProperty); set => SetValue(InputDefaultMarginProperty, value); }
        public double InputRightInset { get => (double)GetValue(InputRightInsetProperty); set => SetValue(InputRightInsetProperty, value); }
        public Color InputFocusedHighlightColor { get => (Color)GetValue(InputFocusedHighlightColorProperty); set => SetValue(InputFocusedHighlightColorProperty, value); }
        public Color BackgroundColorDisabled { get => (Color)GetValue(BackgroundColorDisabledProperty); set => SetValue(BackgroundColorDisabledProperty, value); }
        public string ErrorText { get => (string)GetValue(ErrorTextProperty); set => SetValue(ErrorTextProperty, value); }
        public bool IsRequired { get => (bool)GetValue(IsRequiredProperty); set => SetValue(IsRequiredProperty, value); }
        public string CanadianLocalizationType { get => (string)GetValue(CanadianLocalizationTypeProperty); set => SetValue(CanadianLocalizationTypeProperty, value); }

        /// <summary>
        /// The entry that gets the focus when this one completes.
        /// </summary>
        public CKFloatingEntry Next { get; set; }

        /// <summary>
        /// Hides the inherited IsFocused so callers get the focus of the inner entry, which is what
        /// takes input. Code holding this view as a VisualElement still reads the base property.
        /// </summary>
        public new bool IsFocused => InputField.IsFocused;

        /// <summary>
        /// Worked example: Placeholder "Name", IsRequired true, no SecondPlaceholder. While empty,
        /// the label is blank and the entry shows "Name *". After typing "Bo", the label shows
        /// "Name *" and the entry's placeholder is null.
        /// </summary>
        private void UpdatePlaceholders()
        {
            var hasText = !string.IsNullOrEmpty(InputField.Text);
            // The star is added only to a non-empty placeholder, so a required field without one
            // never shows a lone " *".
            var placeholder = IsRequired && !string.IsNullOrEmpty(Placeholder) ? Placeholder + " *" : Placeholder;
            // The placeholder floats above once there is text; the empty field shows the second
            // placeholder, or the placeholder itself when there is none.
            placeholderLabel.Text = hasText ? placeholder : string.Empty;
            InputField.Placeholder = hasText ? null : (SecondPlaceholder ?? placeholder);
        }

        /// <summary>
        /// Focused entries get InputFocusedHighlightColor. Unfocused ones go back to transparent
        /// rather than to any earlier background.
        /// </summary>
        private void UpdateFocusColor(bool focused)
        {
            InputField.BackgroundColor = focused ? InputFocusedHighlightColor : Color.Transparent;
        }
    }
}
