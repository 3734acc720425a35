/*
 * Single tab label that holds its own value and the selected value. It turns bold when the two are
 * equal, and a tap makes its own value the selected one.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System.Runtime.CompilerServices;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SLTabbedItem : ContentView
{
    #region Public properties
    public string ItemText { set => this.label.Text = value; }
    public Object? ItemValue { set => this.ItemValueBackingField = value; }
    public Object? SelectedValue { set => this.SelectedValueBackingField = value; }
    #endregion

    public SLTabbedItem()
    {
        this.InitializeComponent();
    }

    #region On property changed
    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        // Restyling runs only on a change notification named SelectedValue; the setter itself just
        // stores the value.
        if (propertyName == nameof(this.SelectedValue))
        {
            this.UpdateItemStyle();
        }
    }

    private void UpdateItemStyle()
    {
        // A null item value never bolds, even when the selected value is also null. Equals
        // compares using the objects' own equality.
        var isNeedBold = (this.ItemValueBackingField is not null) && Equals(this.ItemValueBackingField, this.SelectedValueBackingField);

        this.label.FontFamily = isNeedBold ? Constants.Fonts.Bold : Constants.Fonts.Regular;
    }
    #endregion

    #region Methods to handle item selection
    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // An item without a value can't become selected.
        if (this.ItemValueBackingField is null)
        {
            return;
        }

        this.SelectedValue = this.ItemValueBackingField;
    }
    #endregion
}
