/*
 * A Xamarin.Forms content view whose layout comes entirely from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChecksNotAllowedContentView : ContentView
    {
        public ChecksNotAllowedContentView()
        {
            // Builds the elements declared in XAML; they are unset until this runs.
            InitializeComponent();
        }
    }
}
