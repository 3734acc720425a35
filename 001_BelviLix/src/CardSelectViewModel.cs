/*
 * Backs a card selection list. Rows come from Generate, which puts a separator between
 * neighbouring payment methods, and tapping a row runs InternalOptionSelectedCommand so that only
 * one entry is selected at a time. When the confirm button is hidden, the tap itself reports the
 * card through the externally set CardSelectedCommand. Otherwise ButtonClickCommand reports it,
 * and that command is enabled only while ElementSelected is true, which is recomputed on
 * collection changes and on appearing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Xamarin.Forms;
using BelviLix.Domain;
using System.Collections.Specialized;

namespace BelviLix
{
    public class CardSelectViewModel : BaseViewModel
    {
		private bool elementSelected;
        private string _addNewText;

        public string Title { get; }

        public Command<CardBindableOptionsViewItem> InternalOptionSelectedCommand { get; }

        public Command<CardBindableOptionsViewItem> CardSelectedCommand { get; set; }

		public Command ButtonClickCommand { get; }

		public Command CloseOptionsCommand { get; set; }
        public Command AddNewCommand { get; set; }

        public ObservableCollectionFast<CardBindableOptionsViewItem> Items { get; }

		public bool ButtonVisible { get; }

		public bool ElementSelected
		{
			get => elementSelected;
			set => SetProperty(ref elementSelected, value);
		}

        public string AddNewText
        {
            get => _addNewText;
            set => SetProperty(ref _addNewText, value);
        }

		public CardSelectViewModel(string title, bool buttonVisible, ObservableCollectionFast<CardBindableOptionsViewItem> items, string addNewText)
        {
			Title = title;
			ButtonVisible = buttonVisible;
            Items = items;
            AddNewText = addNewText;

			// Can run only while ElementSelected is true; ChangeCanExecute in
			// Items_CollectionChanged makes the framework re-check that condition.
			ButtonClickCommand = new Command(
				() =>
				{
					var seclectedItem = items.FirstOrDefault(e => e.IsSelected);
					if (seclectedItem == null)
					{
						return;
					}
					CardSelectedCommand.Execute(seclectedItem);
				},
				() => ElementSelected
			);

			Items.CollectionChanged += Items_CollectionChanged;
			InternalOptionSelectedCommand = new Command<CardBindableOptionsViewItem>((i) =>
			{
				var previousStateItem = Items.FirstOrDefault(e => e.IsSelected);
				previousStateItem?.Unselect();
				// First throws if the tapped item is not in Items, so the command only accepts
				// rows of this collection.
				var currentItem = Items.First(e => e == i);
				currentItem.Select();

				Items?.Refresh(null); // Need to refresh here, to manually handle specific behaviour in OptionView file
				if (!buttonVisible)
				{
					CardSelectedCommand.Execute(i);
				}
			});
        }

		public override void OnAppearing()
		{
			base.OnAppearing();
			// Called with nulls to bring ElementSelected and the button state in line with
			// whatever selection the items already carry.
			Items_CollectionChanged(null, null);
		}

		private void Items_CollectionChanged(object unused, NotifyCollectionChangedEventArgs u)
		{
			ElementSelected = Items?.FirstOrDefault(e => e.IsSelected)!=null;
			ButtonClickCommand?.ChangeCanExecute();
		}

		public static ObservableCollectionFast<CardBindableOptionsViewItem> Generate(IEnumerable<PaymentMethod> paymentMethods)
		{
			var paymentMethodsCount = paymentMethods.Count();
			// Leaves room for each method plus one separator between neighbours: 3 methods give 5
			// rows (item, separator, item, separator, item). No methods give -1, so the loop is
			// skipped and the list is empty.
			var totalCount = paymentMethodsCount + (paymentMethodsCount - 1);
            var items = new ObservableCollectionFast<CardBindableOptionsViewItem>();
			for (var i = 0; i < totalCount; i++)
			{
				if (i % 2 == 0)
				{
                    var index = i / 2;
					var paymentMethod = paymentMethods.ElementAt(index);
					items.Add(CardBindableOptionsViewItem.AsItem(paymentMethod));
				}
				else
				{
                    items.Add(CardBindableOptionsViewItem.AsSeparator());
				}
			}
			return items;
		}
    }
}
