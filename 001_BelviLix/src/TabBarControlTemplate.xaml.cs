/*
 * Control template whose XAML-defined content InitializeComponent loads on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix {
    // TabBarControlTemplate Class
    public partial class TabBarControlTemplate : ControlTemplate
    {
	    public TabBarControlTemplate()
	    {
		    InitializeComponent();		    
	    }
    }
}
