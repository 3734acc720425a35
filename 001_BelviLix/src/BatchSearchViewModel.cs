/*
 * Backs a batch search popup. Changes to CurrentSearch reach this view model's own PropertyChanged
 * handler, which refilters RecentSearches into Searches, the list the user sees. Recent terms come
 * from IRecentSearchService. Picking an entry runs SearchCommand, stores the term if it is new,
 * and closes the modal. Each entry is a BindableBatchSearch whose SelectCommand calls back into
 * HandleSearchSelect.
 */
using BelviLix.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
	public class BatchSearchViewModel : BaseViewModel
	{
		#region Variables

		/// <summary>
		/// Null until the user types. FilteringSearches treats null, empty and whitespace alike as
		/// no search.
		/// </summary>
		private string _currentSearch = null;

		private ObservableCollectionFast<BindableBatchSearch> _searches;

		private ObservableCollectionFast<BindableBatchSearch> _recentSearches;

		private readonly IRecentSearchService recentSearchService;

		#endregion

		#region Constructors and Initializers

		public BatchSearchViewModel(IRecentSearchService recentSearchService)
		{
			this.recentSearchService = recentSearchService;
			Searches = new ObservableCollectionFast<BindableBatchSearch>();
			RecentSearches = new ObservableCollectionFast<BindableBatchSearch>();

			CloseSearchCommand = new Command(() => HandleClosePopup());

			ClearRecentSearchesCommand = new Command(() => HandleClearRecentSearches());

			PropertyChanged += BatchSearchViewModel_PropertyChanged;

			// LoadRecentSearch is async void and returns before the stored searches arrive, so
			// Searches is filled from a still-empty RecentSearches here; it is refreshed once the
			// load completes.
			LoadRecentSearch();

			Searches.Clear();
			Searches.ReplaceWith(RecentSearches);
		}

		#endregion

		#region Properties

		public Command CloseSearchCommand { get; }

		public Command ClearRecentSearchesCommand { get; }

		/// <summary>
		/// Set by whoever owns this view model. If it is left null, choosing a term still stores it
		/// and closes the popup, but no search runs.
		/// </summary>
		public Command<string> SearchCommand { get; set; }

		public string CurrentSearch
		{
			get
			{
				return _currentSearch;
			}
			set
			{
				SetProperty(ref _currentSearch, value);
				RaisePropertyChanged("IsRecentSearchHeaderVisible");
			}
		}

		/// <summary>
		/// True only when there is no search text and at least one recent term exists.
		/// Whitespace-only text is not empty, so it hides the header even though FilteringSearches
		/// then shows the whole recent list.
		/// </summary>
		public bool IsRecentSearchHeaderVisible
			=> string.IsNullOrEmpty(CurrentSearch) && RecentSearches != null && RecentSearches.Any();

		public ObservableCollectionFast<BindableBatchSearch> Searches
		{
			get { return _searches; }
			set { SetProperty(ref _searches, value); }
		}

		public ObservableCollectionFast<BindableBatchSearch> RecentSearches
		{
			get
			{
				return _recentSearches;
			}
			set
			{
				SetProperty(ref _recentSearches, value);
				RaisePropertyChanged("IsRecentSearchHeaderVisible");
			}
		}



		#endregion

		#region Events

		public override void OnDisappearing()
		{
			base.OnDisappearing();
			// The subscription is added only in the constructor, so after this CurrentSearch
			// changes no longer refilter Searches.
			PropertyChanged -= BatchSearchViewModel_PropertyChanged;
		}

		/// <summary>
		/// Replaces RecentSearches with the stored terms, each wired to HandleSearchSelect. It then
		/// refilters so Searches matches the loaded list against any text already typed.
		/// </summary>
		private async void LoadRecentSearch()
		{
			var recentSearches = await recentSearchService.GetBatchRecentSearch();

			var bindableSearches = MapToBindableBatchSearch(recentSearches);

			RecentSearches.Clear();
			RecentSearches.AddRange(bindableSearches);
			FilteringSearches();
		}

		private List<BindableBatchSearch> MapToBindableBatchSearch(IEnumerable<string> strings)
		{
			var collection = new List<BindableBatchSearch>();

			foreach (var item in strings)
			{
				collection.Add(new BindableBatchSearch(item, HandleSearchSelect));
			}

			return collection;
		}

		private void BatchSearchViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(CurrentSearch):
					FilteringSearches();
					break;
			}
		}

		/// <summary>
		/// With no search text, Searches mirrors RecentSearches. Otherwise it holds the recent
		/// terms that contain the text (case-sensitive). The typed text is added as a last entry
		/// when it is not already an exact recent term, so it can always be chosen. Example: with
		/// recent terms ABC12 and XYZ, typing AB gives ABC12, AB; typing XYZ gives only XYZ.
		/// </summary>
		private void FilteringSearches()
		{
			if (string.IsNullOrWhiteSpace(CurrentSearch))
			{
				Searches.Clear();
				Searches.ReplaceWith(RecentSearches);
			}
			else
			{
				var bindableSearches = new List<BindableBatchSearch>();

				var searches = RecentSearches.Where(e => e.Text.Contains(CurrentSearch));

				if (searches != null && searches.Any())
				{
					bindableSearches.AddRange(searches);
				}

				var isFound = RecentSearches.Any(e => e.Text == CurrentSearch);

				if (!isFound)
				{
					bindableSearches.Add(new BindableBatchSearch(CurrentSearch, HandleSearchSelect));
				}

				Searches.Clear();
				Searches.ReplaceWith(bindableSearches);
			}
		}

		private async void HandleClosePopup()
		{
			await NavPage.PopProviderModalAsync(true);
		}

		/// <summary>
		/// The membership check keeps duplicate terms out of storage. The popup closes whether or
		/// not the term was saved.
		/// </summary>
		private async void HandleSearchSelect(string search)
		{
			SearchCommand?.Execute(search);

			if (!RecentSearches.Select(e => e.Text).Contains(search))
			{
				await recentSearchService.PresistBatchRecentSearch(search);

			}

			await NavPage.PopProviderModalAsync(true);
		}

		private async void HandleClearRecentSearches()
		{
			// Storage is cleared before the local list. Refiltering then leaves Searches empty, or
			// holding only the typed text.
			await recentSearchService.DeleteBatchRecenSearch();

			RecentSearches.Clear();
			FilteringSearches();
		}
		#endregion
	}

	/// <summary>
	/// Wraps one search term for binding. Its SelectCommand closes the keyboard and passes Text to
	/// the delegate given at construction, which in this view is HandleSearchSelect.
	/// </summary>
	public class BindableBatchSearch : BaseViewModel
	{
		#region Variables

		private OpenDelegate<string> searchBatch;

		private string _text;
		#endregion

		#region Constructors and Initializers

		public BindableBatchSearch(string text, OpenDelegate<string> searchBatch)
		{
			Text = text;
			this.searchBatch = searchBatch;

			SelectCommand = new Command(() => HandleSelect());
		}

		#endregion

		#region Properties


		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				SetProperty(ref _text, value);
			}
		}

		public Command SelectCommand { get; }

		#endregion

		#region Events

		private void HandleSelect()
		{
			CloseKeyboard();
			searchBatch?.Invoke(Text);
		}

		#endregion
	}
}
