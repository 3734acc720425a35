/*
 * Code-behind for a manual check view bound to an AbstractManualViewModel; the constructor only
 * loads its compiled XAML.
 */
using Microsoft.Maui.Controls.Xaml;
namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ManualCheckView : BindableContentView<AbstractManualViewModel>, INextPreviousElementRegistration
{
    public ManualCheckView()
	{
		InitializeComponent();
    }
}
