/*
 * Code-behind for a page that only loads its XAML-defined content.
 */
using Xamarin.Forms;

namespace BelviLix
{
	public partial class DeepLinkTransactionProcessedLogoPage : ContentPage
	{
		public DeepLinkTransactionProcessedLogoPage()
		{
			InitializeComponent();
		}
	}
}
