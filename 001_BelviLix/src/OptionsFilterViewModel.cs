/*
 * Applies the options chosen for one history filter. It builds a FilterResultMessageModel from the
 * first selected item, falls back to defaults when nothing is selected, and saves a string form of
 * the result in secure storage under the filter type's name. When there is no string to save, it
 * removes that key instead. It then broadcasts the result through WeakReferenceMessenger and
 * navigates back.
 */
using BelviLix.Domain.Models;
using Xamarin.Essentials;

namespace BelviLix;

public partial class OptionsFilterViewModel : SLOptionsViewModel
{
    #region PRIVATE FIELDS
    private readonly FilterType _type;
    #endregion

    private FilterType FilterType => _type;

    #region PRIVATE FUNCTIONS
    private async Task ApplyClick()
    {
        var filterResult = new FilterResultMessageModel
        {
            hasError = false,
            filterType = FilterType
        };
        // The query is lazy, so every foreach, Any and ToList below enumerates ItemsSource again.
        var appliedFilters = ItemsSource.Where(x => x.IsSelected);
        // Only the first selected item counts, because both branches break. A Date item becomes a
        // DateFilter; any other item's Value is cast to string, which throws if it holds another
        // type.
        foreach (var item in appliedFilters)
        {
            if (item.IsSelected && item.CheckerType == CheckerType.Date)
            {
                // Used when a Date item's value is neither a HistoryDate nor a custom payload: a
                // custom range with today's UTC date at both ends.
                var dateFilter = new DateFilter(HistoryDate.CustomDate, DateTime.UtcNow.Date, DateTime.UtcNow.Date);
                if (item.Value is HistoryDate date)
                {
                    dateFilter = new DateFilter(date);
                }
                else if (item.Value is CustomDateFiltePayloadForPreviousPage customDate)
                {
                    dateFilter = new DateFilter(HistoryDate.CustomDate, customDate.StartDateTime.Date, customDate.EndDateTime.Date);
                }

                filterResult.historyDateFilterResult = dateFilter;
                break;
            }
            else
            {
                filterResult.filterValue = (string)item.Value;
                break;
            }
        }

        // For the date filter the first selected item is read again and historyDateFilterResult is
        // rebuilt from it, whatever that item's CheckerType is; a HistoryDate.Today value gives
        // DateFilter(Today).
        if (FilterType == FilterType.HistoryDateFilter && appliedFilters.Any())
        {
            var dateFilter = new DateFilter(HistoryDate.CustomDate, DateTime.UtcNow.Date, DateTime.UtcNow.Date);
            var historyDate = appliedFilters.ToList().First().Value as HistoryDate?;
            if (historyDate is null)
            {
                if (appliedFilters.ToList().First().Value is CustomDateFiltePayloadForPreviousPage customDate)
                {
                    dateFilter = new DateFilter(HistoryDate.CustomDate, customDate.StartDateTime.Date, customDate.EndDateTime.Date);
                }
            }
            else
            {
                dateFilter = new DateFilter(historyDate.Value);
            }

            filterResult.historyDateFilterResult = dateFilter;
        }

        // When nothing is selected, the date filter falls back to Today and every other filter
        // clears its value.
        if (!appliedFilters.Any())
        {
            switch (FilterType)
            {
                case FilterType.HistoryDateFilter:
                    filterResult.historyDateFilterResult = new DateFilter(HistoryDate.Today);
                    break;
                default:
                    filterResult.filterValue = null;
                    break;
            }
        }

        // A string value is stored as is; otherwise the date type's enum name is stored, so a
        // custom range is saved only as "CustomDate" and its begin and end dates are not kept.
        var storedValue = filterResult.filterValue ?? filterResult.historyDateFilterResult?.DateType.ToString();
        if (storedValue is null)
        {
            SecureStorage.Remove(FilterType.ToString());
        }
        else
        {
            await SecureStorage.SetAsync(FilterType.ToString(), storedValue);
        }
        // The message goes out after the storage write and before navigating back.
        WeakReferenceMessenger.Default.Send(filterResult);
        await GoBackAsync();
    }
    #endregion
}
