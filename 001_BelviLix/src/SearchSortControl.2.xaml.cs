/*
 * A search field with a sort button. Each click cycles SortType, updates the sort icon and then
 * notifies through SortTypeChanged.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class SearchSortControl : CKGrid
    {
        public SearchSortControl()
        {
            InitializeComponent();

            SearchViewCopy.TextColor = Color.Black;
            SearchInputFieldCopy.TextColor = Color.Black;
        }

        /// <summary>
        /// The same description is set on both labels.
        /// </summary>
        public string Description { set => EntrySearchDescriptionLabel.Text = EntryLeftHandSideLabel.Text = value; }

        public string Value { set => SearchViewCopy.Text = value; }

        public Color EntryBackgroundColor { set => SearchInputFieldCopy.BackgroundColor = value; }

        public SortType SortType { private set; get; } = SortType.None;

        /// <summary>
        /// Each click steps from None to Ascending to Decending and back to None. It then refreshes
        /// the icon before raising SortTypeChanged, so handlers see the new SortType and icon.
        /// </summary>
        void SortClick(object sender, EventArgs e)
        {
            switch (SortType)
            {
                case SortType.None:
                    SortType = SortType.Ascending;
                    break;
                case SortType.Ascending:
                    SortType = SortType.Decending;
                    break;
                case SortType.Decending:
                    SortType = SortType.None;
                    break;
            }

            SetSortIcon();

            SortTypeChanged?.Invoke(this, EventArgs.Empty);
        }

        void SetSortIcon()
        {
            SortImage.Source = ImageSource.FromFile(__Enumerations.GetSortTypeIcon(SortType));
        }

        /// <summary>
        /// Resets to None and refreshes the icon without raising SortTypeChanged.
        /// </summary>
        public void ResetSort()
        {
            SortType = SortType.None;

            SetSortIcon();
        }

        /// <summary>
        /// This is a delegate property rather than an event, so assigning it replaces any earlier
        /// handler.
        /// </summary>
        public EventHandler SortTypeChanged { set; get; }
    }
}
