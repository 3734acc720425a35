/*
 * Constructor half of the calendar: loads the XAML, then listens to its own property changes.
 */
namespace BelviLix;

public partial class CKCalendar : ContentView
{
    public CKCalendar()
    {
        InitializeComponent();

        PropertyChanged += CKCalendar_PropertyChanged;
    }
}
