// Stand-in for SignaturePad.Forms (a drawing surface for a signature): the base view the app's
// CKSignaturePad derives from. The strokes are drawn by the platform renderer, not here.
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    public class SignaturePadView : ContentView
    {
    }
}
