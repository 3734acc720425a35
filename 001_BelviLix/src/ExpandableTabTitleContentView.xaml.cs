/*
 * Expandable tab header whose write-only properties set the XAML controls directly: the label
 * text, a tap command, and an arrow rotated 90 degrees when expanded.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class ExpandableTabTitleContentView : ContentView
    {
        public string Text { set => titleLabel.Text = value; }
        public bool IsExpanded { set => titleExpandingImage.Rotation = value ? 90 : 0; }
        public Command ExpandCommand { set => titleLabel.AddTapGesture(value); }

        public ExpandableTabTitleContentView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Toggles another element's rotation: 0 becomes 90, and any other value becomes 0.
        /// </summary>
        void HandleExpandingCollapsing(object obj)
        {
            titleExpandingContentView.Rotation = titleExpandingContentView.Rotation == 0 ? 90 : 0;
        }
    }
}
