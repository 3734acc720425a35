using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class SectionItem : CKGrid
    {
        /// <summary>
        /// Write-only setters that forward straight to the child controls.
        /// </summary>
        public string SectionName
        {
            set => sectionNameLabel.Text= value;
        }

        public Command LeftIconCommand
        {
            set => leftIconCommandView.Command = value;
        }

        public Command RightIconCommand
        {
            set => rightIconCommandView.Command = value;
        }

        public SectionItem()
        {
            InitializeComponent();
        }
    }
}
