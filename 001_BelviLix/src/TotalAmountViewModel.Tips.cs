using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Services;

namespace BelviLix
{
    public partial class TotalAmountViewModel
    {
        public Task Provide(IBaseTransactionArgs args)
        {
            Provide(ref args);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The total of the SDK's keyed form.
    /// </summary>
    public class SDKTotalAmountViewModel : TotalAmountViewModel
    {
        public SDKTotalAmountViewModel(ChargeAmountViewModel chargeAmountModel, DBADropdownViewModel dba, IGalnelorConvenienceFeeCache convenienceFeeCache,
            IGalnelorSalesTaxCache salesTaxCache, IGalnelorTipCache tipCache) : base(chargeAmountModel, dba, convenienceFeeCache, salesTaxCache, tipCache)
        {
        }
    }

    /// <summary>
    /// The total of a customer's charge.
    /// </summary>
    public class Customer_TotalAmountViewModel : TotalAmountViewModel
    {
        public Customer_TotalAmountViewModel(ChargeAmountViewModel chargeAmountModel, DBADropdownViewModel dba, IGalnelorConvenienceFeeCache convenienceFeeCache,
            IGalnelorSalesTaxCache salesTaxCache, IGalnelorTipCache tipCache) : base(chargeAmountModel, dba, convenienceFeeCache, salesTaxCache, tipCache)
        {
        }
    }

    /// <summary>
    /// The signature of a customer's charge.
    /// </summary>
    public class Customer_SignatureViewModel : SignatureViewModel
    {
        public Customer_SignatureViewModel(ITransactionService transactionService, ChargeAmountViewModel chargeAmountModel) : base(transactionService, chargeAmountModel)
        {
        }
    }

    /// <summary>
    /// The receipt and invoice fields of a customer's charge.
    /// </summary>
    public class Customer_AdditionalInfoSharedViewModel : AdditionalInfoSharedViewModel
    {
        public Customer_AdditionalInfoSharedViewModel(IPortalFlagsCache portalFlagsCache, ITransactionCustomLabelsCache customLabelsCache, ITransactionRequiredFieldsCache requiredFieldsCache)
            : base(portalFlagsCache, customLabelsCache, requiredFieldsCache)
        {
        }
    }

    /// <summary>
    /// Marks a member whose calls are traced; it changes nothing in what the member does.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor)]
    public class InterceptAttribute : Attribute
    {
    }

    /// <summary>
    /// A tip option of the total: no tip, a preset (an amount or a percentage of the charge), or a custom amount.
    /// </summary>
    public class BindableTipItem : BaseViewModel
    {
        private bool _isSelected;

        public BindableTipItemType Type { get; set; }
        public double Value { get; set; }
        public double TipAmount { get; set; }
        public bool IsCustomTip => Type == BindableTipItemType.CustomTipLabel || Type == BindableTipItemType.CustomTipAmount;
        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }

        public TipCacheItem PreparedForCache => new TipCacheItem { Value = Value, IsPercentage = Type == BindableTipItemType.PercentageTipOption, TipAmount = TipAmount };
    }

    public static class TipCalculator
    {
        public static BindableTipItem GetNoTipItem => new BindableTipItem { Type = BindableTipItemType.NoTip };
        public static BindableTipItem GetCustomTipItem => new BindableTipItem { Type = BindableTipItemType.CustomTipLabel };
        public static BindableTipItem TipTypePercentSelected => new BindableTipItem { Type = BindableTipItemType.PercentageTipOption };

        /// <summary>
        /// The tip a cached option comes to on an amount: its percentage of it, or its fixed amount.
        /// </summary>
        public static BindableTipItem CalculateTip(TipCacheItem tip, double amount) => new BindableTipItem
        {
            Type = tip.IsPercentage ? BindableTipItemType.PercentageTipOption : BindableTipItemType.AmountTipOption,
            Value = tip.Value,
            TipAmount = tip.IsPercentage ? Math.Round(amount * tip.Value / 100, 2) : tip.Value
        };

        /// <summary>
        /// The option shown in the place of item with the cached option's percentage and tip.
        /// </summary>
        public static BindableTipItem GetPercentCustomTypeBindableTipItem(BindableTipItem item, TipCacheItem tip) => new BindableTipItem
        {
            Type = BindableTipItemType.PercentageTipOption,
            Value = tip.Value,
            TipAmount = tip.TipAmount,
            IsSelected = item?.IsSelected ?? false
        };
    }

    public static class TipUIProcessor
    {
        /// <summary>
        /// The options as the total shows them, with the one chosen before selected.
        /// </summary>
        public static IObservable<List<BindableTipItem>> PrepareTipsForUIElement(List<BindableTipItem> items, BindableTipItem previous)
        {
            foreach (var item in items.Where(i => i != null))
                item.IsSelected = item == previous;
            return Observable.Return(items);
        }
    }

    /// <summary>
    /// What the total adds to the charge (the AmountAddition flags' amounts): the tip, the convenience fee and the sales tax, and which of them show.
    /// </summary>
    public class AmountAdditionState : BaseViewModel
    {
        private bool _isTipVisible;

        public bool IsTipVisible { get => _isTipVisible; set => SetProperty(ref _isTipVisible, value); }
        public bool TipVisible => IsTipVisible;
        public bool ConvenienceFeeVisible => ConveninceFeeAmount > 0;
        public bool SalesTaxVisible => SalesTaxAmount > 0;
        public double TipAmount { get; set; }
        public double ConveninceFeeAmount { get; set; }
        public double SalesTaxAmount { get; set; }
        public bool ConvenienceFeeIncluded { get; set; }
        public bool SalesTaxIncluded { get; set; }
    }

    public static class ThenExtensions
    {
        /// <summary>
        /// Runs the action on the value and hands the value on.
        /// </summary>
        public static T Then<T>(this T value, Action<T> action)
        {
            action(value);
            return value;
        }

        public static async Task Then<T>(this Task<T> task, Action<T> action) => action(await task);
    }
}
