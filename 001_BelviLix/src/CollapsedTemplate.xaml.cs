using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A closed filter row: its label and the value set, tapped to open or pick.
    /// </summary>
    public partial class CollapsedTemplate : DataTemplate
    {
        public CollapsedTemplate()
        {
            InitializeComponent();
        }
    }
}
