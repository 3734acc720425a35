
/*
 * Backs a selectable options popup. In single-select mode a click picks one item and applies at
 * once; in multi-select mode a click toggles the item, and ApplyCommand applies. Applying passes
 * the selected items to the CustomApplySelection callback.
 */
namespace BelviLix;

public partial class SLOptionsViewModel : BaseViewModel
{
    public string Title { get; }
    public ActionAsync<object> CustomApplySelection { protected get; set; }

    protected bool IsMultiSelectionEnabled;
    /// <summary>
    /// Set while a click is handled, so a second click during the awaited apply is dropped. It is
    /// reset in finally even if handling throws.
    /// </summary>
    bool debounceSelection = false;

    ObservableCollectionFast<OptionsBindableItem> _itemsSource;
    public ObservableCollectionFast<OptionsBindableItem> ItemsSource => _itemsSource;

    protected SLOptionsViewModel(string title, Dictionary<object, string> items, object[] defaultSelectedItems = null,
        bool isMultiSelector = false)
    {

    }


    Command _closePopupCommand;
    public Command ClosePopupCommand => _closePopupCommand ??= new Command(async () => await NavPage.PopProviderModalAsync());

    Command<OptionsBindableItem> _itemClickCommand;
    public Command<OptionsBindableItem> ItemClickCommand => _itemClickCommand ??= new Command<OptionsBindableItem>(async i =>
    {
        try
        {
            if (debounceSelection)
                return;

            debounceSelection = true;

            // Every item except the clicked one is cleared first, so only that one is selected
            // when applying.
            if (!IsMultiSelectionEnabled)
            {
                foreach (var item in ItemsSource)
                    item.IsSelected = item == i;

                await ApplySelection();
                return;
            }

            // Multi-select only toggles here; nothing is applied until ApplyCommand runs.
            i.IsSelected = !i.IsSelected;
        }
        finally
        {
            debounceSelection = false;
        }

    });

    Command _applyCommand;
    public Command ApplyCommand => _applyCommand ??= new Command(async () =>
    {
        await ApplySelection();
    });

    private async Task ApplySelection()
    {
        // Busy stops overlapping applies, for example a click and ApplyCommand firing together.
        if (Busy)
            return;

        try
        {
            Busy = true;

            // With no callback set, applying does nothing. Exceptions from the callback are
            // logged, not rethrown.
            if (CustomApplySelection != null)
                await CustomApplySelection(GetSelectedItems());
        }
        catch (Exception ex)
        {
            LogError(ex);
        }
        finally
        {
            Busy = false;
        }
    }

}
