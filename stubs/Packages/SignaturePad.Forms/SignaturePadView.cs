// Stand-in for SignaturePad.Forms (a drawing surface for a signature): the base view the app's
// CKSignaturePad derives from and its canvas. The strokes are drawn by touch on the platform; with no
// touch screen here the canvas stays blank, and a blank canvas gives no image (null), as the library's does.
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    public class SignaturePadView : ContentView
    {
        public SignaturePadCanvasView SignaturePadCanvas { get; } = new SignaturePadCanvasView();
    }

    public class SignaturePadCanvasView : View
    {
        /// <summary>Raised when a finger lifts after a stroke.</summary>
        public event EventHandler StrokeCompleted;

        public Task<Stream> GetImageStreamAsync(SignatureImageFormat format, bool shouldCrop, bool keepAspectRatio)
            => Task.FromResult<Stream>(null);
    }

    public enum SignatureImageFormat
    {
        Png
    }
}
