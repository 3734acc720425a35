/*
 * Tab strip that holds an object-keyed dictionary of strings and a selected object, both written
 * into backing fields. A property change named Items starts the grid-building step.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Converters;
using System.Collections;
using System.Runtime.CompilerServices;
using BoxView = Microsoft.Maui.Controls.BoxView;
using ListView = Microsoft.Maui.Controls.ListView;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SLTabbedControl : ContentView
{
    #region Public properties
    public IDictionary<Object, String> Items { set => this.ItemsBackingField = value; }
    public Object? SelectedItem { set => this.SelectedItemBackingField = value; }
    #endregion

    public SLTabbedControl()
    {
        this.InitializeComponent();
    }

    #region Property changed method
    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        // Only a change notification named Items triggers this step; the Items setter stores the
        // dictionary without raising one.
        if (propertyName == nameof(this.Items))
        {
            this.TryAddItemsToGrid();
        }
    }
    #endregion

    #region Method to create a tab item
    private void TryAddItemsToGrid()
    {
    }
    #endregion
}
