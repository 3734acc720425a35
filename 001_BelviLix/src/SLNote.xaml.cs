/*
 * Note view with two write-only messages; each setter writes straight into the Text of the label
 * held in its backing field.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SLNote : ContentView
{
    public string MainMessage { set => this.MainMessageLabelBackingField.Text = value; }
    public string SubMessage { set => this.SubMessageLabelBackingField.Text = value; }

    public SLNote()
    {
        this.InitializeComponent();
    }
}
