/*
 * Code-behind for an activity indicator whose appearance comes from its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CKActivityIndicator : ActivityIndicator
    {
        public CKActivityIndicator()
        {
            InitializeComponent();
        }
    }
}
