/*
 * Keeps the batch list page in step with its view model's model. SubscribeToViewModel attaches one
 * handler to the model's PropertyChanged event, and that handler pushes the batch list, the count
 * of results found, the load-more visibility and the busy state into the page.
 * UnsubscribeFromViewModel detaches the same handler.
 */
using System;
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using BelviLix.Domain;
using System.Collections.Generic;

namespace BelviLix
{
    [Metrics("Batches")]
    [XamlFilePath("Modules/Batch/List/BatchListPage.xaml")]
    public partial class BatchListPage : BindableNavigablePage<BatchListViewModel>
    {
        /// <summary>
        /// Holds the handler so that UnsubscribeFromViewModel removes the same delegate instance
        /// that was attached.
        /// </summary>
        private PropertyChangedEventHandler _modelPropertyChanged;

        protected override void SubscribeToViewModel() {
            base.SubscribeToViewModel();
            _modelPropertyChanged = async (sender, e) =>
            {
                try {
                    switch (e.PropertyName) {  // Only 3 Properties below:
                        case nameof(_commonViewModel.AnyBatchesLeft):
                            ToggleLoadMoreResultsVisibility(_commonViewModel.AnyBatchesLeft);
                            break;
                        case nameof(_commonViewModel.BatchList):
                            // Converts the model's batches into bindable items, then replaces the
                            // whole list source rather than editing it in place.
                            var usage = await BindingContext.GetBindableBatchListAsync(_commonViewModel.BatchList);
                            ContentView.BatchesSource = new ObservableCollectionFast<BindableBatch>(usage);
                            ContentView.ResultsFound = TotalBatchesFound();
                            break;
                        case nameof(_commonViewModel.IsBusy):
                            // The page's IsBusy is set on the main thread, because the change
                            // event may be raised from another thread.
                            Device.BeginInvokeOnMainThread(() => { IsBusy = _commonViewModel.IsBusy; });
                            break;
                    }
                } catch (Exception ex) {
                    Logger.Error(ex);
                    await Alert(viewModel: null, text: "Error with batch list update command.");
                }
            };
            BindingContext.Model.PropertyChanged += _modelPropertyChanged;
        }

        protected override void UnsubscribeFromViewModel() {
            base.UnsubscribeFromViewModel();
            BindingContext.Model.PropertyChanged -= _modelPropertyChanged;
        }
    }
}
