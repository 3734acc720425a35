/*
 * Grid-derived label template for a pie chart whose content comes from compiled XAML loaded at
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CKPieChartLabelTemplate : CKGrid
	{
		public CKPieChartLabelTemplate()
		{
			InitializeComponent();
		}
	}
}
