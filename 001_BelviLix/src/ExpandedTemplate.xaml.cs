using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// An open text filter row: its entry, set up by the filter, and Apply.
    /// </summary>
    public partial class ExpandedTemplate : DataTemplate
    {
        public ExpandedTemplate()
        {
            InitializeComponent();
        }

        void Entry_BindingContextChanged(object sender, System.EventArgs e)
        {
            if (sender is Entry entry && entry.BindingContext is BaseBindableFilter filter)
                filter.SetBehavior(entry);
        }
    }
}
