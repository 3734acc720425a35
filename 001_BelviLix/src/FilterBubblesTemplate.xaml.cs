/*
 * Code-behind for a XAML data template; the constructor only loads the XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class FilterBubblesTemplate : DataTemplate
    {
        public FilterBubblesTemplate()
        {
            InitializeComponent();
        }
    }
}
