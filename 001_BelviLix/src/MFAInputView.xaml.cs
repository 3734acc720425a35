/*
 * Six-digit code input in which the text is typed into one entry, codeEntry, and each character is
 * shown in its own underlined label. When the property change matches
 * CommonProperties.CodeProperty, OnPropertyChanged redraws all six labels from Code. Separately,
 * each time the entry text reaches exactly six characters, the TextChanged handler writes every
 * label again. Tapping raises OnFocus and then focuses the entry. InvokeUnfocus only recolors the
 * underlines.
 */
using System;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MFAInputView : ContentView, IFocusableTarget
    {
        public MFAInputView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised on tap with a FocusEventArgs carrying a null view and true, before the entry
        /// receives focus.
        /// </summary>
        public event EventHandler<FocusEventArgs> OnFocus;

        /// <summary>
        /// Moves thirdLabel and fourLabel right together, widening the gap after the second digit;
        /// repeated sets accumulate.
        /// </summary>
        public double MiddleSpacing
        {
            set
            {
                thirdLabel.TranslationX += value;
                fourLabel.TranslationX += value;
            }
        }

        /// <summary>
        /// Reads and writes the entry's Text directly, so the labels and the entry share one source
        /// of text.
        /// </summary>
        public string Code
        {
            get
            {
                return codeEntry.Text;
            }
            set
            {
                codeEntry.Text = value;
            }
        }

        /// <summary>
        /// Stored on mainFrame only; this view never executes the command itself.
        /// </summary>
        public Command CodeInsertedCommand
        {
            set
            {
                mainFrame.Command = value;
            }
        }

        /// <summary>
        /// One color goes to eighteen children: the six digit labels, the six grey labels and the
        /// six underlines.
        /// </summary>
        public Color TextColor
        {
            set
            {
                firstLabel.TextColor = value;
                secondLabel.TextColor = value;
                thirdLabel.TextColor = value;
                fourLabel.TextColor = value;
                fifthLabel.TextColor = value;
                sixLabel.TextColor = value;

                firstGreyLabel.TextColor = value;
                secondGreyLabel.TextColor = value;
                thirdGreyLabel.TextColor = value;
                fourGreyLabel.TextColor = value;
                fifthGreyLabel.TextColor = value;
                sixGreyLabel.TextColor = value;

                firstUnderline.UnderlineColor = value;
                secondUnderline.UnderlineColor = value;
                thirdUnderline.UnderlineColor = value;
                fourUnderline.UnderlineColor = value;
                fifthUnderline.UnderlineColor = value;
                sixUnderline.UnderlineColor = value;
            }
        }

        /// <summary>
        /// Only the six digit labels get the placeholder color; the grey labels are left as they
        /// are.
        /// </summary>
        public Color PlaceholderColor
        {
            set
            {
                firstLabel.UpdateDependencyPropertyOnly(CustomLabel.PlaceholderColorProperty, value);
                secondLabel.UpdateDependencyPropertyOnly(CustomLabel.PlaceholderColorProperty, value);
                thirdLabel.UpdateDependencyPropertyOnly(CustomLabel.PlaceholderColorProperty, value);
                fourLabel.UpdateDependencyPropertyOnly(CustomLabel.PlaceholderColorProperty, value);
                fifthLabel.UpdateDependencyPropertyOnly(CustomLabel.PlaceholderColorProperty, value);
                sixLabel.UpdateDependencyPropertyOnly(CustomLabel.PlaceholderColorProperty, value);
            }
        }

        public bool ShowActivityIndicator
        {
            set
            {
                activityIndicator.IsRunning = value;
            }
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Text is written for digits 1 to n and cleared for the rest, and only an empty code
            // resets the placeholders. Lengths above 6 change nothing.
            if (propertyName == CommonProperties.CodeProperty.PropertyName)
            {
                // Example: Code "123" first clears all six labels, then case 3 writes '1', '2' and
                // '3' into the first three, and labels four to six stay empty.
                int lentgh = Code.Length;
                if (lentgh <= 6)
                {
                    firstLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, "");
                    secondLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, "");
                    thirdLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, "");
                    fourLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, "");
                    fifthLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, "");
                    sixLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, "");
                }
                switch (lentgh)
                {
                    case 0:
                        {
                            firstLabel.UpdateDependencyPropertyOnly(CustomLabel.PlaceholderProperty, "_");
                            secondLabel.UpdateDependencyPropertyOnly(CustomLabel.PlaceholderProperty, "_");
                            thirdLabel.UpdateDependencyPropertyOnly(CustomLabel.PlaceholderProperty, "_");
                            fourLabel.UpdateDependencyPropertyOnly(CustomLabel.PlaceholderProperty, "_");
                            fifthLabel.UpdateDependencyPropertyOnly(CustomLabel.PlaceholderProperty, "_");
                            sixLabel.UpdateDependencyPropertyOnly(CustomLabel.PlaceholderProperty, "_");
                            break;
                        }
                    case 1:
                        {
                            firstLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[0]}");
                            break;
                        }
                    case 2:
                        {
                            firstLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[0]}");
                            secondLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[1]}");
                            break;
                        }
                    case 3:
                        {
                            firstLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[0]}");
                            secondLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[1]}");
                            thirdLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[2]}");
                            break;
                        }
                    case 4:
                        {
                            firstLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[0]}");
                            secondLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[1]}");
                            thirdLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[2]}");
                            fourLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[3]}");
                            break;
                        }
                    case 5:
                        {
                            firstLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[0]}");
                            secondLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[1]}");
                            thirdLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[2]}");
                            fourLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[3]}");
                            fifthLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[4]}");
                            break;
                        }
                    case 6:
                        {
                            firstLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[0]}");
                            secondLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[1]}");
                            thirdLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[2]}");
                            fourLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[3]}");
                            fifthLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[4]}");
                            sixLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[5]}");
                            break;
                        }
                    default:
                        break;
                }
            }
            // The base runs after the labels are updated, for every property name.
            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Null new text is ignored. Only a length of exactly six rewrites the labels, and they are
        /// read from Code rather than from e.NewTextValue.
        /// </summary>
        private void CodeEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue == null)
            {
                return;
            }

            if (e.NewTextValue.Length == 6)
            {
                SetAll6Digits();
            }
        }

        /// <summary>
        /// Digits one to five are always written through SetDigit; the sixth depends on the
        /// platform branch below.
        /// </summary>
        private void SetAll6Digits()
        {
            SetDigit(ref firstLabel, 0);
            SetDigit(ref secondLabel, 1);
            SetDigit(ref thirdLabel, 2);
            SetDigit(ref fourLabel, 3);
            SetDigit(ref fifthLabel, 4);

            // On iOS the sixth digit is written only when the entry text is longer than five
            // characters. string.Join on the single char yields that char as a one-character
            // string.
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (codeEntry.Text.Length > 5)
                {
                    //Update label to set last Digit since we are positioning the label away from the entry
                    var lastDigit = string.Join("", Code[5]);
                    sixLabel.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, lastDigit);
                }
            }
            else
            {
                SetDigit(ref sixLabel, 5); 
            }


        }

        /// <summary>
        /// Indexing Code throws IndexOutOfRangeException if the text is shorter than index + 1; the
        /// only caller runs after a six-character check.
        /// </summary>
        private void SetDigit(ref LabelWithUnderline label, int index)
        {
            label.UpdateDependencyPropertyOnly(CustomLabel.TextProperty, $"{Code[index]}");
        }

        /// <summary>
        /// Listeners are told about focus before the entry itself is focused.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (OnFocus != null)
            {
                OnFocus(this, new FocusEventArgs(null, true));
            }

            InvokeFocusOnCodeEntry();
        }

        private void InvokeFocusOnCodeEntry()
        {
            codeEntry.Focus();
        }

        /// <summary>
        /// Same focusing path as a tap, but without raising OnFocus.
        /// </summary>
        public void InvokeFocus()
        {
            InvokeFocusOnCodeEntry();
        }

        /// <summary>
        /// Only sets the six underlines to black: the entry is not unfocused, and any underline
        /// color set through TextColor is replaced.
        /// </summary>
        public void InvokeUnfocus()
        {
            firstUnderline.UnderlineColor = Color.Black;
            secondUnderline.UnderlineColor = Color.Black;
            thirdUnderline.UnderlineColor = Color.Black;
            fourUnderline.UnderlineColor = Color.Black;
            fifthUnderline.UnderlineColor = Color.Black;
            sixUnderline.UnderlineColor = Color.Black;
        }
    }
}
