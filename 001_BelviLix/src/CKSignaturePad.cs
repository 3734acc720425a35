/*
 * Exposes the signature bytes handed to RendererHook as the OnSignatureBytes event, raised with
 * the pad as sender, so listeners get them without touching the view's renderer.
 */
using SignaturePad.Forms;
using System;

namespace BelviLix
{
    /// <summary>
    /// Overriding for hook
    /// </summary>
    /// <seealso cref="SignaturePad.Forms.SignaturePadView" />
    /// <seealso cref="ISignaturePadHost" />
    public class CKSignaturePad : SignaturePadView, ISignaturePadHost
    {
        private event EventHandler<byte[]> _onSignatureBytes;
        public event EventHandler<byte[]> OnSignatureBytes { add => _onSignatureBytes += value; remove => _onSignatureBytes -= value; }

        public void RendererHook(byte[] bytes)
        {
            // The null-conditional call makes a hook with no subscribers do nothing.
            _onSignatureBytes?.Invoke(this, bytes);
        }
    }
}
