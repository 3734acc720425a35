 
/*
 * Compiled-XAML data template whose constructor loads its markup through InitializeComponent.
 */
namespace BelviLix
{ 
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ClickableLabelDataTemplate : DataTemplate
	{
		public ClickableLabelDataTemplate()
		{
			InitializeComponent();
		}
	}
}
