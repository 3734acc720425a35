/*
 * Passes signature bytes handed to RendererHook to the handlers of OnSignatureBytes, which wraps a
 * private event.
 */
using BelviLix;
using System;
using Xamarin.Forms;
using SignaturePad.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public class CKSignaturePad : SignaturePadView, ISignaturePadHost
    {
        public CKSignaturePad()
        {
        }

        /// <summary>
        /// The null-conditional call skips raising when nothing has subscribed.
        /// </summary>
        public void RendererHook(byte[] bytes) => _onSignatureBytes?.Invoke(this, bytes);

        private event EventHandler<byte[]> _onSignatureBytes;

        public event EventHandler<byte[]> OnSignatureBytes
        {
            add => _onSignatureBytes += value;
            remove => _onSignatureBytes -= value;
        }
    }
}
