/*
 * Removes the native border from an Entry's iOS text field and keeps its background colour, cursor
 * colour and side padding in step with the Forms element. OnAttached applies all three once and
 * copies IsPassword to SecureTextEntry. OnElementPropertyChanged then reapplies only the setting
 * whose property changed. Cursor colour and padding are read from the EntryResetEffectAttached
 * attached properties, and background colour from the element itself.
 */
using System.ComponentModel;
using BelviLix.Mobile.SDK;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public class IOSEntryResetEffect : PlatformEffect
    {
        public IOSEntryResetEffect() { }

        protected override void OnDetached()
        {
        }

        protected override void OnAttached()
        {
            // Attaching does nothing unless the element is an Entry and the control is a
            // UITextField. Property-change updates can still run later, and each update method
            // repeats its own null and type guards.
            if (!(Element is Entry entry)) return;
            if (Control is null) return;
            if (!(Control is UITextField textField)) return;

            textField.BorderStyle = UITextBorderStyle.None;
            UpdateBackgroundColor();
            UpdateCursorColor();
            UpdatePadding();

            // SecureTextEntry is set only once, on attach, and only to true. A later change to
            // IsPassword is not among the properties watched below.
            if (entry.IsPassword)
                textField.SecureTextEntry = true;
        }

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            if (args.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
                UpdateBackgroundColor();
            else if (args.PropertyName == EntryResetEffectAttached.CursorColorProperty.PropertyName)
                UpdateCursorColor();
            else if (args.PropertyName == EntryResetEffectAttached.PaddingProperty.PropertyName)
                UpdatePadding();
        }

        /// <summary>
        /// UIKit draws a text field's caret in its TintColor, so the attached cursor colour is
        /// applied there.
        /// </summary>
        private void UpdateCursorColor()
        {
            var uIView = Control;
            if (uIView is null) return;
            if (!(Element is VisualElement element)) return;

            uIView.TintColor = EntryResetEffectAttached.GetCursorColor(element).ToUIColor();
        }


        void UpdateBackgroundColor()
        {
            var uIView = Control;
            if (uIView is null) return;
            if (!(Element is VisualElement element)) return;

            uIView.BackgroundColor = element.BackgroundColor.ToUIColor();
        }

        /// <summary>
        /// Padding is built from blank left and right views as wide as the padding and as tall as
        /// the control's current frame. For example, Left = 8 gives an 8-point spacer. A side with
        /// padding of 0 or less is skipped, so any view set earlier on that side stays in place.
        /// </summary>
        void UpdatePadding()
        {
            if (!(Control is UITextField textField)) return;

            var padding = EntryResetEffectAttached.GetPadding(Element);
            if (padding.Left > 0)
            {
                textField.LeftView = new UIView(new CoreGraphics.CGRect(0, 0, padding.Left, Control.Frame.Height));
                textField.LeftViewMode = UITextFieldViewMode.Always;
            }
            if (padding.Right > 0)
            {
                textField.RightView = new UIView(new CoreGraphics.CGRect(0, 0, padding.Right, Control.Frame.Height));
                textField.RightViewMode = UITextFieldViewMode.Always;
            }
        }
    }
}
