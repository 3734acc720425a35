/*
 * Only loads its XAML-defined layout; no behaviour is added in code.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CKPieChartLabelTemplate : CKGrid
    {
        public CKPieChartLabelTemplate()
        {
            InitializeComponent();
        }
    }
}
