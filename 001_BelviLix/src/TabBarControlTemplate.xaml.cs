using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix {
    // TabBarControlTemplate Class
    [XamlFilePath("Modules/TabBarControlTemplate.xaml")]
    public partial class TabBarControlTemplate : ControlTemplate
    {
	    /// <summary>
	    /// Builds the template from its XAML.
	    /// </summary>
	    public TabBarControlTemplate()
	    {
		    InitializeComponent();		    
	    }
    }
}
