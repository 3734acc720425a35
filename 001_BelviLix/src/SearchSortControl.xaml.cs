/*
 * A Xamarin.Forms grid control that pairs a search entry with a sort button cycling through three
 * sort states. A tap runs SortClick, which advances SortType. The SortType setter refreshes the
 * icon, and SortClick then raises SortTypeChanged so the owner can react. ResetSort returns to
 * NoSort without raising the event.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SearchSortControl : CKGrid
    {
		public static readonly BindableProperty DescriptionProperty = BindableProperty.Create("Description", typeof(string), typeof(SearchSortControl), string.Empty, BindingMode.OneWay);
		public string Description
		{
			get => (string)GetValue(DescriptionProperty);
			set => SetValue(DescriptionProperty, value);
		}

		/// <summary>
		/// Binds two-way by default, so a change to Value is written back to its binding source.
		/// </summary>
		public static readonly BindableProperty ValueProperty = BindableProperty.Create("Value", typeof(string), typeof(SearchSortControl), string.Empty, BindingMode.TwoWay);
		public string Value
		{
			get => (string)GetValue(ValueProperty);
			set => SetValue(ValueProperty, value);
		}

		public static readonly BindableProperty EntryBackgroundColorProperty = BindableProperty.Create("EntryBackgroundColor", typeof(Color), typeof(SearchSortControl), Color.Default, BindingMode.OneWay);
		public Color EntryBackgroundColor
		{
			get => (Color)GetValue(EntryBackgroundColorProperty);
			set => SetValue(EntryBackgroundColorProperty, value);
		}

		SortType _sortType;
		public SortType SortType
		{
			get => _sortType;
			// Private, so only SortClick and ResetSort change the state, and each change redraws
			// the icon.
			private set
			{
				_sortType = value;
				SetSortIcon();
			}
		}

		public EventHandler SortTypeChanged { get; set; }

		public SearchSortControl()
		{
			InitializeComponent();

			// _sortType starts at the enum's zero value, so that value's icon shows before any
			// tap.
			SetSortIcon();
		}

		void SortClick(object sender, EventArgs e)
		{
			// Wraps modulo 3, so after a value of 2 the next tap gives (2 + 1) % 3 = 0.
			int newOrder = ((int)this.SortType + 1) % 3;
			this.SortType = (SortType)newOrder;

			this.SortTypeChanged?.Invoke(this, new EventArgs());
		}

		private void SetSortIcon()
		{
			switch (this.SortType)
			{
				case SortType.NoSort:
					this.sortIconImage.Source = "arrows_up_down_48";
					break;
				case SortType.Ascending:
					this.sortIconImage.Source = Images.ArrowUp;
					break;
				case SortType.Descending:
					this.sortIconImage.Source = Images.ArrowDown;
					break;
			}
		}

		public void ResetSort()
		{
			this.SortType = SortType.NoSort;
		}

		/// <summary>
		/// Returns the inner entry so callers can work with it directly.
		/// </summary>
		public CKEntry GetSearchEntry()
		{
			return this.entry;
		}
	}
}
