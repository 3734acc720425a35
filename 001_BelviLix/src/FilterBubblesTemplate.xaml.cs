using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlFilePath("Modules/TransactionHistory/FilterBubblesTemplate.xaml")]
    public partial class FilterBubblesTemplate : DataTemplate
    {
        public FilterBubblesTemplate()
        {
            InitializeComponent();
        }
    }
}
