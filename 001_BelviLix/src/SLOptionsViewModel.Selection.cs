/*
 * Shows a list of radio-button options and lets a caller await the one the user picks. The
 * constructor builds the bound items and a selection hook, and that hook completes a one-shot task
 * that WaitForSelectedOption returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BelviLix
{
    public partial class SLOptionsViewModel
    {
        /// <summary>
        /// TrySetResult ignores later calls, so the awaited result stays the first pick while
        /// SelectedOption still follows later ones.
        /// </summary>
        readonly TaskCompletionSource<object> selection = new TaskCompletionSource<object>();

        /// <summary>
        /// One option to pick from the list; WaitForSelectedOption gives the one picked.
        /// </summary>
        public SLOptionsViewModel(List<SelectionOption> options) : this(null, options.ToDictionary(o => o.Value, o => o.Text))
        {
            // Option values became dictionary keys in the constructor call, so duplicate or null
            // values throw before this line.
            _itemsSource = new ObservableCollectionFast<OptionsBindableItem>(options.Select(o => new OptionsBindableItem(o.Text, o.Value, CheckerType.RadioButton)));
            CustomApplySelection = selected =>
            {
                // With nothing selected, value is null, no option matches, and the task completes
                // with null.
                var value = (selected as IEnumerable<object>)?.FirstOrDefault();
                SelectedOption = options.FirstOrDefault(o => Equals(o.Value, value));
                selection.TrySetResult(SelectedOption);
                return Task.CompletedTask;
            };
        }

        public SelectionOption SelectedOption { get; private set; }

        public Task<object> WaitForSelectedOption() => selection.Task;

        /// <summary>
        /// The values of the options selected.
        /// </summary>
        object GetSelectedItems() => ItemsSource?.Where(i => i.IsSelected).Select(i => i.Value).ToList();
    }

    public class SelectionOption
    {
        public SelectionOption(object value, string text)
        {
            Value = value;
            Text = text;
        }

        public object Value { get; }

        public string Text { get; }
    }

    /// <summary>
    /// The options list closed with nothing picked.
    /// </summary>
    public class CancellationSelection
    {
    }
}
