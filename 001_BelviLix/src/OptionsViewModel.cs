/*
 * Backs an options popup in which the user picks one or more items, either reporting each tap at
 * once or waiting for a button. A tap goes through InternalOptionSelectedCommand, which updates
 * selection flags, refreshes Items and hands the tapped item to ExternalOptionSelectedCommand or,
 * with no button shown, to OptionSelectedCommand. The button goes through ButtonClickCommand,
 * enabled only while ElementSelected is true; that flag is recomputed from Items on
 * CollectionChanged and when the page appears. Generate builds the list from key/text pairs with
 * separators between entries.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Collections.Specialized;

namespace BelviLix
{
    public class OptionsViewModel : BaseViewModel
    {
        public string Title { get; }
        public string ButtonText { get; }

        public Command<BindableOptionsViewItem> ExternalOptionSelectedCommand { get; set; }

        public Command ExternalButtonClickCommand { get; set; }

        public Command<BindableOptionsViewItem> InternalOptionSelectedCommand { get; }

        public Command<List<BindableOptionsViewItem>> OptionSelectedCommand { get; set; }
        public Command ButtonClickCommand { get; }

        public Command CloseOptionsCommand { get; set; }

        public ObservableCollectionFast<BindableOptionsViewItem> Items { get; }

        public bool ButtonVisible { get; }

        public bool IsMultiSelect { get; set; }

        private bool elementSelected;
        public bool ElementSelected
        {
            get => elementSelected;
            set => SetProperty(ref elementSelected, value);
        }

        public OptionsViewModel(string title, bool buttonVisible, ObservableCollectionFast<BindableOptionsViewItem> items, bool isMultiSelect = false, string buttonText = "Apply")
        {
            Title = title;
            ButtonText = buttonText;
            ButtonVisible = buttonVisible;
            Items = items;
            IsMultiSelect = isMultiSelect;


            // An ExternalButtonClickCommand, when set, takes over the click and receives no
            // selection; otherwise the selected items are gathered and passed to
            // OptionSelectedCommand. The second delegate makes the command executable only while
            // ElementSelected is true.
            ButtonClickCommand = new Command(() =>
            {
                if (ExternalButtonClickCommand != null)
                {
                    ExternalButtonClickCommand.Execute(null);
                }
                else
                {
                    var selectedItems = new List<BindableOptionsViewItem>();
                    if (IsMultiSelect)
                    {
                        selectedItems.AddRange(Items.Where(e => e.IsSelected));
                    }
                    else
                    {
                        selectedItems.Add(Items.FirstOrDefault(e => e.IsSelected));
                    }

                    if (selectedItems == null || !selectedItems.Any()) return;

                    OptionSelectedCommand.Execute(selectedItems);
                }
            }, () => ElementSelected);

            // Keeps ElementSelected and the button's enabled state in step with adds and removals
            // in Items.
            Items.CollectionChanged += Items_CollectionChanged;

            InternalOptionSelectedCommand = new Command<BindableOptionsViewItem>((i) =>
            {
                // Multi-select toggles the tapped item: if already selected it is unselected,
                // otherwise it is looked up and selected; Items.First throws if the item isn't in
                // Items.
                if (IsMultiSelect)
                {
                    var oldSelected = Items.FirstOrDefault(e => e.IsSelected && e == i);

                    oldSelected?.Unselect();
                    if (oldSelected == null)
                    {
                        var item = Items.First(e => e == i);
                        item.Select();
                    }
                }
                else
                {

                    // Single-select clears the previously selected item before selecting the
                    // tapped one, so tapping the selected item leaves it selected.
                    var oldSelected = Items.FirstOrDefault(e => e.IsSelected);
                    oldSelected?.Unselect();

                    var item = Items.First(e => e == i);
                    item.Select();
                }

                Items?.Refresh();

                // With no external handler and no button there is nothing to confirm, so the tap
                // itself is reported as a one-item list.
                if (ExternalOptionSelectedCommand != null)
                {
                    ExternalOptionSelectedCommand.Execute(i);
                }
                else if (!buttonVisible)
                {
                    var list = new List<BindableOptionsViewItem>() { i };
                    OptionSelectedCommand.Execute(list);
                }
            });

        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            // Called directly with null arguments, which the handler doesn't read, so the button
            // state reflects items selected before the page appeared.
            Items_CollectionChanged(null, null);

            CloseKeyboard();
        }

        private void Items_CollectionChanged(object unused, NotifyCollectionChangedEventArgs args)
        {
            ElementSelected = Items?.FirstOrDefault(e => e.IsSelected) != null;
            ButtonClickCommand?.ChangeCanExecute();
        }

        public static ObservableCollectionFast<BindableOptionsViewItem> Generate<T>(ICollection<KeyValuePair<T, string>> map)
        {
            var mapSize = map.Count();
            // A separator goes between each pair of items: for 3 pairs size is 3 + 2 = 5, giving
            // item, separator, item, separator, item. For an empty map size is -1, so the loop
            // doesn't run and an empty list is returned.
            var size = (mapSize) + (mapSize - 1);
            var localizedItems = new ObservableCollectionFast<BindableOptionsViewItem>();

            for (int i = 0; i < size; i++)
            {
                if (i % 2 == 0)
                {
                    // Even positions hold items; position i maps to pair i / 2 in the map's
                    // enumeration order, so i = 4 reads the third pair.
                    var itemIdx = i / 2;
                    var kvp = map.ElementAt(itemIdx);
                    var type = kvp.Key;
                    var text = kvp.Value;
                    localizedItems.Add(BindableOptionsViewItem.AsItem(text, type));
                }
                else
                {
                    localizedItems.Add(BindableOptionsViewItem.AsSeparator());
                }
            }

            return localizedItems;
        }
    }
}
