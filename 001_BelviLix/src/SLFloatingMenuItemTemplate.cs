/*
 * Data template compiled from XAML; its constructor builds the template's content by calling
 * InitializeComponent.
 */
using BelviLix;
  
namespace BelviLix 
{ 
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SLFloatingMenuItemTemplate : DataTemplate
	{
		public SLFloatingMenuItemTemplate()
		{
			InitializeComponent();
		}
	}
}
