/*
 * Shows a customer's recent transactions inside the customer details screen. The list loads when
 * the parent view model sets its flag, and a single load-more entry follows it; that entry
 * switches to the full transaction history filtered to this customer. Derived visibility
 * properties are re-raised whenever the loading flag or the collection changes.
 */
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System;
using System.Collections.Specialized;
using System.ComponentModel.Design;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix {
    public class CustomerTransactionHistoryViewModel : BaseViewModel {
     
        private readonly ITransactionService transactionService;
        private readonly CustomerDetailsViewModel customerDetailsViewModel;

        public CustomerTransactionHistoryViewModel(ITransactionService transactionService, CustomerDetailsViewModel customerDetailsViewModel)
        {
      
            this.transactionService = transactionService;
            this.customerDetailsViewModel = customerDetailsViewModel;
            Transactions = new ObservableCollectionFast<BindableTransaction>();
            Transactions.CollectionChanged += Transactions_CollectionChanged;
        }

        public ObservableCollectionFast<BindableTransaction> Transactions { get => _transactions; set => SetProperty(ref _transactions, value); }
        public bool LoadingTransaction { get => _loadingTransaction; set { SetProperty(ref _loadingTransaction, value);
                RaisePropertyChanged(nameof(IsNoDataVisible));
                RaisePropertyChanged(nameof(IsDataVisible));
            } }
     
        public bool HasTransaction => this.Transactions?.Any() ?? false;
        /// <summary>
        /// Only IsItem entries count, because a load-more entry is appended after every successful
        /// load. With zero transactions the list holds one entry, so HasTransaction and
        /// IsDataVisible are true while IsNoDataVisible is also true.
        /// </summary>
        public bool IsNoDataVisible => !this.LoadingTransaction && (this.Transactions == null || !this.Transactions.Any(e => e.IsItem));
        public bool IsDataVisible => !this.LoadingTransaction && HasTransaction;

     
        public override void OnAppearing()
        {
            base.OnAppearing();
            if (customerDetailsViewModel?.ShouldLoadDataOnTransactionHistoryViewModel ?? false)
            {
                // Cleared first, so appearing again does not reload until the parent sets the flag
                // again.
                customerDetailsViewModel.ShouldLoadDataOnTransactionHistoryViewModel = false;
                LoadTransaction();
            }
        }


        private void Transactions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(HasTransaction));
            RaisePropertyChanged(nameof(IsNoDataVisible));
            RaisePropertyChanged(nameof(IsDataVisible));
        }

        private async void LoadTransaction()
        {
            LoadingTransaction = true;
            Transactions.Clear();
            var outcome =await Task.Run(async ()=> {
                return await transactionService.GetTransactionsForCustomer(customerDetailsViewModel.Customer.CustomerId);
            });
            // On failure the list stays empty and no message is shown.
            if(outcome.IsSuccess)
            {
                var transactions = outcome.Data.Items.Select(e => BindableTransaction.AsItem(e)).ToList();
                // The load-more entry goes last, after every transaction item.
                transactions.Add(BindableTransaction.AsLoadMore(OpenAllCustomerTransaction)); 
                Transactions.ReplaceWith(transactions);
            }
            LoadingTransaction = false;
        }

        private void OpenAllCustomerTransaction()
        {
            // Resets the view-model scope, then resolves the history view model with a filter
            // bubble for this customer and a last-90-days range, and makes its page the app's
            // root.
            ViewModelResolver.ResetScope();
            TransactionHistoryViewModel vm;
            ViewModelResolver.ResolveStartViewModel(out vm);
            FilterBubblesViewModel filterViewModel;
            ResolveViewModel(out filterViewModel);
            var customerId = customerDetailsViewModel.Customer.CustomerId;
            // The customer id fills both value slots of the bubble.
            var bubble = new Bubble2<HistoryFilterType>(HistoryFilterType.Custom01, "Custom01", customerId, customerId);
            filterViewModel.Bubbles.Add(bubble);
            ResolveViewModel(out vm, null, filterViewModel.ToDIParameter(), HistoryDate.Last90Days.ToDIParameter());
            var page = PageResolver.Resolve(vm);
            App.UseRootScreen(page, false);
        }

        private ObservableCollectionFast<BindableTransaction> _transactions;
       
        private bool _loadingTransaction;

    }
}
