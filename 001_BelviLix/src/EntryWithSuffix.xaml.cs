/*
 * Wraps a value entry with optional prefix and suffix entries and an error label. Typing drives
 * the error state: an empty value sets ErrorText to the required message and a non-empty one
 * clears it. The resulting ErrorText change, seen through PropertyChanged, shows or hides the
 * label and colours the text. The prefix and suffix entries are refilled from PrefixText and
 * SuffixText only while the value is empty. Focus and unfocus toggle the label and are re-raised
 * as EntryFocused and EntryUnfocused.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class EntryWithSuffix : StackLayout
    {
        /// <summary>
        /// These three are bindable, so their changes reach EntryWithSuffix_PropertyChanged, which
        /// applies them to the child views.
        /// </summary>
        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(EntryWithSuffix), default(string));
        public static readonly BindableProperty SuffixTextProperty = BindableProperty.Create(nameof(SuffixText), typeof(string), typeof(EntryWithSuffix), default(string));
        public static readonly BindableProperty PrefixTextProperty = BindableProperty.Create(nameof(PrefixText), typeof(string), typeof(EntryWithSuffix), default(string));

        public event EventHandler<FocusEventArgs> EntryFocused, EntryUnfocused;

        public EntryWithSuffix()
        {
            InitializeComponent();

            PropertyChanged += EntryWithSuffix_PropertyChanged;

            ValueEntry.TextChanged += ValueEntry_TextChanged;
            ValueEntry.Focused += ValueEntry_Focused;
            ValueEntry.Unfocused += ValueEntry_Unfocused;
        }

        /// <summary>
        /// The assignment goes through ValueEntry, so a change raises TextChanged and updates
        /// ErrorText just as typing would; an empty string sets the required message.
        /// </summary>
        public string Text
        {
            set => ValueEntry.Text = value;
        }

        public string ErrorText
        {
            set => SetValue(ErrorTextProperty, value);
            get => (string)GetValue(ErrorTextProperty);
        }

        public string Placeholder
        {
            set => ValueEntry.Placeholder = value;
        }

        public string SecondPlaceholder
        {
            set => SecondPlaceholderEntry.Placeholder = value;
        }

        public string SuffixText
        {
            set => SetValue(SuffixTextProperty, value);
            get => (string)GetValue(SuffixTextProperty);
        }

        public string PrefixText
        {
            set => SetValue(PrefixTextProperty, value);
            get => (string)GetValue(PrefixTextProperty);
        }

        public bool IsSuffixVisible
        {
            set => SuffixEntryContainer.IsVisible = value;
        }

        public bool IsPrefixVisible
        {
            set => PrefixEntryContainer.IsVisible = value;
        }

        public Keyboard Keyboard
        {
            set => ValueEntry.Keyboard = value;
        }

        void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            ValueEntry.Focus();
        }

        void EntryWithSuffix_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(ErrorText)))
            {
                ErrorLabel.Text = ErrorText;

                // An empty or null message collapses the label and resets the value text to black.
                // Any other message shows the label at least 24 units tall, with the value text in
                // Constants.Pink.
                if (string.IsNullOrEmpty(ErrorLabel.Text))
                {
                    ErrorLabel.IsVisible = false;
                    ErrorLabel.MinimumHeightRequest = 0;

                    ErrorLabel.IsVisible = false;

                    ValueEntry.TextColor = Color.Black;
                }
                else
                {
                    ErrorLabel.IsVisible = true;
                    ErrorLabel.MinimumHeightRequest = 24;

                    ErrorLabel.IsVisible = true;

                    ValueEntry.TextColor = Constants.Pink;
                }
            }
            else if (e.PropertyName.Equals(nameof(PrefixText)))
            {
                ChangePrefixEntryText();
            }
            else if (e.PropertyName.Equals(nameof(SuffixText)))
            {
                ChangeSuffixEntryText();
            }
        }

        void ValueEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Clearing the field while it has focus still shows the error at once, because the
            // ErrorText change sets the label visible even though focusing hid it.
            if (string.IsNullOrEmpty(ValueEntry.Text))
            {
                ErrorText = Constants.EntryIsRequired;
            }
            else
            {
                ErrorText = null;
            }

            ChangePrefixEntryText();
            ChangeSuffixEntryText();
        }

        /// <summary>
        /// PrefixEntry is refreshed only while the value is empty; once text is typed, it keeps
        /// whatever it last showed. For example, changing PrefixText after typing leaves
        /// PrefixEntry unchanged until the value is cleared.
        /// </summary>
        void ChangePrefixEntryText()
        {
            if (string.IsNullOrEmpty(ValueEntry.Text))
            {
                PrefixEntry.Text = PrefixText;
            }
        }

        void ChangeSuffixEntryText()
        {
            if (string.IsNullOrEmpty(ValueEntry.Text))
            {
                SuffixEntry.Text = SuffixText;
            }
        }

        /// <summary>
        /// Focus hides the error label and restores black text but leaves ErrorText as it is, so
        /// unfocusing shows the same message again.
        /// </summary>
        void ValueEntry_Focused(object sender, FocusEventArgs e)
        {
            ValueEntry.TextColor = Color.Black;
            ErrorLabel.IsVisible = false;

            EntryFocused?.Invoke(this, e);
        }

        void ValueEntry_Unfocused(object sender, FocusEventArgs e)
        {
            ErrorLabel.IsVisible = true;

            EntryUnfocused?.Invoke(this, e);
        }
    }
}
