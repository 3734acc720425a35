/*
 * A clickable option for bindings: its label text and image are write-only bindable values, and a
 * click runs an async open delegate.
 */
using System;
using Xamarin.Forms;
using System.Runtime.CompilerServices;

namespace BelviLix
{
    public class BindableClickableOption : BaseViewModel
    {
        private OpenDelegateAsync openDelegate;

        private string _labelText;
        private string _image;
        private Command _clickCommand;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BindableClickableOption(string labelText, string image, OpenDelegateAsync openDelegate)
        {
        }


        public string LabelText
        {
            // Set through the base SetProperty with the property name; there is no getter.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref _labelText, value, nameof(LabelText));
        }

        public string Image
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref _image, value, nameof(Image));
        }

        public Command ClickCommand => _clickCommand;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void HandleClick()
        {
            // The handler is async void, so whatever triggers the click does not wait for the
            // delegate to complete.
            await openDelegate();
        }
    }
}
