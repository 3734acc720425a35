using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// The custom date filter page made for its view model.
    /// </summary>
    public partial class CustomDateTimeFilter
    {
        public CustomDateTimeFilter(CustomDateTimeFilterViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
