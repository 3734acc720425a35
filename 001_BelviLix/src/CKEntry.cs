/*
 * An Entry that stores underline, inset, cursor and keyboard settings as bindable properties for
 * whatever draws it, and adds two behaviours. Every text change, including text set from code, is
 * passed as its event args to TextChangedCommand. Entries can also be chained: with ReturnType set
 * to Next, raising the private Completed event through InvokeCompleted moves focus to the entry
 * held in Next.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace BelviLix
{
    public class CKEntry : Entry
    {
        #region Bindable properties

        public static readonly BindableProperty TextRightInsetProperty = BindableProperty.Create(nameof(TextRightInset), typeof(double), typeof(CKEntry));

        public double TextRightInset
        {
            get { return (double)GetValue(TextRightInsetProperty); }
            set { SetValue(TextRightInsetProperty, value); }
        }

        public static readonly BindableProperty TextLeftInsetProperty = BindableProperty.Create(nameof(TextLeftInset), typeof(double), typeof(CKEntry));

        public double TextLeftInset
        {
            get { return (double)GetValue(TextLeftInsetProperty); }
            set { SetValue(TextLeftInsetProperty, value); }
        }

        public static readonly BindableProperty UnderlineSpacingProperty = BindableProperty.Create(nameof(UnderlineSpacing), typeof(double), typeof(CKEntry));

        public double UnderlineSpacing
        {
            get { return (double)GetValue(UnderlineSpacingProperty); }
            set { SetValue(UnderlineSpacingProperty, value); }
        }

        public static readonly BindableProperty DrawUnderlineProperty = BindableProperty.Create(nameof(DrawUnderline), typeof(bool), typeof(CKEntry));

        public bool DrawUnderline
        {
            get { return (bool)GetValue(DrawUnderlineProperty); }
            set { SetValue(DrawUnderlineProperty, value); }
        }

        public static readonly BindableProperty UnderlineFocusedColorProperty = BindableProperty.Create(nameof(UnderlineFocusedColor), typeof(Color), typeof(CKEntry));

        public Color UnderlineFocusedColor
        {
            get { return (Color)GetValue(UnderlineFocusedColorProperty); }
            set { SetValue(UnderlineFocusedColorProperty, value); }
        }

        public static readonly BindableProperty UnderlineUnfocusedColorProperty = BindableProperty.Create(nameof(UnderlineUnfocusedColor), typeof(Color), typeof(CKEntry));

        public Color UnderlineUnfocusedColor
        {
            get { return (Color)GetValue(UnderlineUnfocusedColorProperty); }
            set { SetValue(UnderlineUnfocusedColorProperty, value); }
        }

        public static readonly BindableProperty CursorColorProperty = BindableProperty.Create(nameof(CursorColor), typeof(Color), typeof(CKEntry));

        public Color CursorColor
        {
            get { return (Color)GetValue(CursorColorProperty); }
            set { SetValue(CursorColorProperty, value); }
        }

        /// <summary>
        /// UnderlineHeight defaults to 1.0; the other styling properties start at their type's
        /// default.
        /// </summary>
        public static readonly BindableProperty UnderlineHeightProperty = BindableProperty.Create(nameof(UnderlineHeight), typeof(double), typeof(CKEntry), 1.0);

        public static readonly BindableProperty EnableMultipleSeparatorsForNumericKeyboardProperty = BindableProperty.Create(nameof(EnableMultipleSeparatorsForNumericKeyboard), typeof(bool), typeof(CKEntry), false);

        public static readonly BindableProperty TextChangedCommandProperty = BindableProperty.Create(propertyName: nameof(TextChangedCommand), returnType: typeof(Command<TextChangedEventArgs>), declaringType: typeof(CKEntry));

        public double UnderlineHeight
        {
            get { return (double)GetValue(UnderlineHeightProperty); }
            set { SetValue(UnderlineHeightProperty, value); }
        }

        public bool EnableMultipleSeparatorsForNumericKeyboard
        {
            get { return (bool)GetValue(EnableMultipleSeparatorsForNumericKeyboardProperty); }
            set { SetValue(EnableMultipleSeparatorsForNumericKeyboardProperty, value); }
        }

        public Command<TextChangedEventArgs> TextChangedCommand
        {
            get { return (Command<TextChangedEventArgs>)GetValue(TextChangedCommandProperty); }
            set { SetValue(TextChangedCommandProperty, value); }
        }

        public CKEntry()
        {
            this.TextChanged += CKEntry_TextChanged;
        }

        #endregion

        private void CKEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Execute is called without checking CanExecute, and nothing happens when no command
            // is set.
            TextChangedCommand?.Execute(e);
        }

        #region Fields

        public CKEntry Next { get; set; }
        /// <summary>
        /// This private event hides Entry.Completed rather than reusing it, so the platform's
        /// return key does not raise it; only InvokeCompleted does.
        /// </summary>
        private event EventHandler Completed;

        /// <summary>
        /// Setting ReturnType.Next subscribes Goto once for each assignment, so repeated
        /// assignments stack handlers.
        /// </summary>
        public new ReturnType ReturnType
        {
            get { return base.ReturnType; }
            set
            {
                // The property is declared with new rather than override, so assigning ReturnType
                // through an Entry-typed reference reaches only the base property and adds no Goto
                // handler.
                base.ReturnType = value;
                // Other return types add nothing and leave any earlier Goto subscriptions in
                // place.
                if (value == Xamarin.Forms.ReturnType.Next)
                    Completed += Goto;
            }
        }

        #endregion

        #region Methods

        private void Goto(object sender, EventArgs e)
        {
            // Next is read when the event fires, so it may be set after ReturnType; with no Next
            // the call does nothing.
            if (Next == null) return;

            // Unfocus here refers to this entry: when Next later completes, the entry that handed
            // it focus is unfocused. Each Goto call adds one more such handler to Next.
            Next.Completed += (o, ea) => Unfocus();
            Next.Focus();
        }

        public void InvokeCompleted()
        {
            // Runs the chained Completed handlers with this entry as sender; when none are
            // subscribed, nothing happens.
            Completed?.Invoke(this, new EventArgs());
        }

        #endregion
    }
}
