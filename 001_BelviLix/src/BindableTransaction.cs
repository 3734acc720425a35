/*
 * Turns a transaction history record into a bindable list row of one of three kinds: placeholder,
 * transaction item, or load-more trigger. The static factories choose the kind, and the private
 * constructor does work only for that kind. An item row gets its display strings and an
 * open-details command. A load-more row gets a command that calls the supplied delegate. A
 * placeholder row is left with every property at its default.
 */
using System;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using Xamarin.Forms;

namespace BelviLix {
    public class BindableTransaction : BaseViewModel {
        public delegate void LoadMoreDelegate();
        public enum ViewTypeValue {
            Placeholder,
            Item,
            LoadMore,
        }

        private bool ShowProcessingFeeAndNetSale = false;
        /// <summary>
        /// Set only for load-more rows and may be null, in which case the load-more command runs
        /// and does nothing.
        /// </summary>
        private readonly BindableTransaction.LoadMoreDelegate loadMoreDelegateInstance;
        private readonly TransactionHistory domain;
        private bool _isLoading = false;
        /// <summary>
        /// Stays null for placeholder and load-more rows, so HasBadge is false and BadgeText is
        /// empty for them.
        /// </summary>
        private BindableBadge badge;

        /// <summary>
        /// With addRef false the reference number is shown bare instead of with the "Ref # "
        /// prefix.
        /// </summary>
        public static BindableTransaction AsItem(TransactionHistory domain, bool addRef = true, bool showProcessingFeeAndNetSale = false)
            => new BindableTransaction(ViewTypeValue.Item, domain, null, addRef, showProcessingFeeAndNetSale);

        public static BindableTransaction AsLoadMore(LoadMoreDelegate loadMoreDelegate)
            => new BindableTransaction(ViewTypeValue.LoadMore, null, loadMoreDelegate);

        public static BindableTransaction AsLoadMore()
            => new BindableTransaction(ViewTypeValue.LoadMore, null, null);

        /// <summary>
        /// The placeholder path returns before addRef or any domain field is read, so the null
        /// domain is never dereferenced.
        /// </summary>
        public static BindableTransaction AsPlaceholder()
            => new BindableTransaction(ViewTypeValue.Placeholder, null, null, false);

        private BindableTransaction(ViewTypeValue viewType, TransactionHistory _domain, LoadMoreDelegate loadMoreDelegate, bool addRef = true, bool showProcessingFeeAndNetSale = false) {
            domain = _domain;
            ViewType = viewType;
            ShowProcessingFeeAndNetSale = showProcessingFeeAndNetSale;

            // Only the branch taken builds its command, so OpenDetailsCommand stays null on
            // load-more rows and LoadMoreCommand stays null on item rows.
            if (viewType == ViewTypeValue.LoadMore) {
                loadMoreDelegateInstance = loadMoreDelegate;
                LoadMoreCommand = new Command(() => {
                    loadMoreDelegateInstance?.Invoke();
                });
            } else if (viewType == ViewTypeValue.Placeholder) {
                // Placeholder rows leave every string and command null and every number zero.
                return;
            } else if (viewType == ViewTypeValue.Item) {
                // The details page is looked up by the raw domain reference number, not the
                // formatted ReferenceNumber property, and is built again on each execution.
                OpenDetailsCommand = new Command(async () => {
                    var vm = HistoryDetailsViewModel.Create(domain.ReferenceNumber, showProcessingFeeAndNetSale);
                    var page = PageResolver.Resolve(vm);
                    await NavPage.PushProviderAsync(page);
                });

                // A voided transaction displays its RequestAmount, while AmountValue below still
                // holds Amount.
                Amount = domain.IsVoid ? DomainRuleEnforcer.AmountRule(domain.RequestAmount) : DomainRuleEnforcer.AmountRule(domain.Amount);
                AmountValue = domain.Amount;
                ProcessingFee = domain.ProcessingFee;
                NetSale = domain.NetSale;
                DateTimeDisplay = DomainRuleEnforcer.DateTimeRule(domain.DateTime);
                Name = domain.AccountName;
                ReferenceNumber = $"Ref # {domain.ReferenceNumber}";
                CardNumberLast4Digits = domain.CardLastVisibleDigits;
                Status = domain.Status;
                StatusAdditionalMessage = domain.StatusAdditionalMessage;
                StatusText = UIRuleEnforcer.ApplyStatusTextDisplayRules(TransactionHistoryLocalization.LocalizationStatus(domain.Status));
                CardType = domain.CardType;

                badge = BindableBadge.ForList(domain);

                // This replaces the value set above: reference "123" becomes "Ref # 123" with
                // addRef, otherwise "123".
                if (addRef) {
                    ReferenceNumber = $"Ref # {domain.ReferenceNumber}";
                } else {
                    ReferenceNumber = $"{domain.ReferenceNumber}";
                }
                // A missing transaction or payment type is shown as "-" rather than left empty.
                TransactionType = domain.TransactionType.HasValue ? TransactionHistoryLocalization.LocalizationTransactionType(domain.TransactionType.Value) : "-";
                PaymentType = domain.PaymentType.HasValue ? TransactionHistoryLocalization.LocalizationPaymentType(domain.PaymentType.Value) : "-";
                Description = domain.Description;
            }

        }

        public ViewTypeValue ViewType { get; }
        public bool IsItem => ViewType == ViewTypeValue.Item;
        /// <summary>
        /// IsLoading is the only property that raises change notification; every other value is
        /// fixed at construction.
        /// </summary>
        public bool IsLoading { get => _isLoading; set => SetProperty(ref _isLoading, value); }

        public Command LoadMoreCommand { get; }
        public CardType CardType { get; }
        public string ReferenceNumber { get; }
        public string Amount { get; }
        public double AmountValue { get; }
        public double ProcessingFee { get; }
        public double NetSale { get; }

        public string CardNumberLast4Digits { get; }
        public string Name { get; }
        public string DateTimeDisplay { get; }
        public Command OpenDetailsCommand { get; }
        /// <summary>
        /// The colour is the same for every row and does not depend on whether a badge exists.
        /// </summary>
        public Color BadgeColor => Colors.DefaultYellow;
        public string BadgeText => badge?.BadgeText ?? "";
        public bool HasBadge => badge != null;
        public string TransactionType { get; }
        public string PaymentType { get; }
        public string Description { get; }
        public TransactionHistoryStatus Status { get; }
        public string StatusAdditionalMessage { get; }
        public string StatusText { get; }

        /// <summary>
        /// True only when Description has at least one non-whitespace character.
        /// </summary>
        public bool IsDesciptionVisible => !string.IsNullOrWhiteSpace(Description);

        /// <summary>
        /// Non-item rows have no domain, so this is false for them.
        /// </summary>
        public bool IsVoid => domain?.IsVoid ?? false;
    }
}
