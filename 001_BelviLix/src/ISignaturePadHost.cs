/*
 * RendererHook takes signature bytes, and OnSignatureBytes delivers bytes to its subscribers.
 */
using System;

namespace BelviLix
{
    public interface ISignaturePadHost
    {
        event EventHandler<byte[]> OnSignatureBytes;
        void RendererHook(byte[] bytes);
    }
}
