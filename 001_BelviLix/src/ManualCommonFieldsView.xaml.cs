/*
 * Code-behind for the fields shared by the manual entry views, bound to an
 * AbstractManualViewModel; the constructor only loads the compiled XAML.
 */
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Maui.Core.Extensions;
namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ManualCommonFieldsView : BindableContentView<AbstractManualViewModel>, INextPreviousElementRegistration
{
    public ManualCommonFieldsView()
	{
		InitializeComponent();
    }
}
