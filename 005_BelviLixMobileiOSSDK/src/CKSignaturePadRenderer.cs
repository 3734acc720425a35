using System;
using System.IO;
using BelviLix.Common;
using SignaturePad.Forms;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    /// <summary>
    /// iOS signature pad renderer
    /// </summary>
    public class CKSignaturePadRenderer : ViewRenderer<CKSignaturePad, UIView>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CKSignaturePadRenderer()
        {

        }

        /// <summary>
        /// Invoked when the renderer is built for the signature pad
        /// </summary>
        /// <param name="e">Event argument</param>
        protected override void OnElementChanged(ElementChangedEventArgs<CKSignaturePad> e)
        {
            base.OnElementChanged(e);
            // The handler is moved from the old canvas to the new one so a replaced element never
            // keeps calling back into this renderer.
            if (e.OldElement != null && e.OldElement.SignaturePadCanvas != null)
            {
                // Remove listener for stroke completion
                e.OldElement.SignaturePadCanvas.StrokeCompleted -= this.Control_StrokeCompleted;
            }

            if (e.NewElement != null && e.NewElement.SignaturePadCanvas != null)
            {
                // Set up listener for stroke completion
                e.NewElement.SignaturePadCanvas.StrokeCompleted += this.Control_StrokeCompleted;
            }

        }

        /// <summary>
        /// Invoked when the signature canvas stroke is completed
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private async void Control_StrokeCompleted(object sender, EventArgs e)
        {
            // Hosts that are not ISignaturePadHost get nothing, and no image is produced.
            var signaturePad = this.Element as ISignaturePadHost;
            if (signaturePad != null)
            {
                // The image is rendered as PNG again after every finished stroke, so the host
                // always gets the whole signature so far.
                Stream stream = await this.Element.SignaturePadCanvas.GetImageStreamAsync(SignatureImageFormat.Png, true, true);
                if (stream != null)
                {
                    long byteCount = stream.Length;
                    var signatureBytes = new byte[byteCount];
                    // A single Read must return every byte; a short read drops this image without
                    // telling the host, and the stream is then not disposed here.
                    bool streamReadSuccess = stream.Read(signatureBytes, 0, (int)byteCount) == byteCount;
                    if (streamReadSuccess)
                    {
                        // Disposed only after a full read, just before the bytes go to the host.
                        stream.Dispose();
                        signaturePad.RendererHook(signatureBytes);
                    }
                }
                else
                {
                    // A null stream is only logged; the host is not called.
                    DIContainer.Instance.Resolve<BelviLix.Common.ILogger>().LogMessage("No stream found to extract signature from.");
                }
            }
        }
    }
}
