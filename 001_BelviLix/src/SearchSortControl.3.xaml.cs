/*
 * Pairs a search entry with a sort button that cycles the public SortType and swaps the icon;
 * listeners attach through the SortTypeChanged setter.
 */
#pragma warning disable CS9269

#pragma warning disable XC0022

#nullable disable

namespace BelviLix
{
    public partial class SearchSortControl : CKGrid
    {
        private EventHandler SortClicked;

        public string Description { set => this.entry.Placeholder = value; }

        public string Value { set => this.entry.Text = value; }

        public Color EntryBackgroundColor { set => entry.BackgroundColor = value; }

        public SortType SortType { get; private set; } = SortType.None;

        /// <summary>
        /// Each assignment adds another handler rather than replacing earlier ones.
        /// </summary>
        public EventHandler SortTypeChanged { set => SortClicked += value; }

        public SearchSortControl()
		{
			this.InitializeComponent();
		}

		private void SortClick(object sender, EventArgs e)
		{
			// None and Descending both go to Ascending, and Ascending goes to Descending. Handlers
			// run after the new value is stored but before the icon changes.
			this.SortType = this.SortType == SortType.Ascending ? SortType.Descending : SortType.Ascending;
			this.SortClicked?.Invoke(this, EventArgs.Empty);
			this.SetSortIcon();
		}

		private void SetSortIcon() => this.sortIconImage.Source = this.SortType == SortType.Ascending ? "upwards_sort_blue.svg" : "downwards_sort_blue.svg";

		public void ResetSort()
		{
			this.SortType = SortType.None;
			this.SetSortIcon();
		}


    }
}
