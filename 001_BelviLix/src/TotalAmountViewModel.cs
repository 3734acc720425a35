/*
 * Computes the charge total from a base amount, a tip, and the convenience fee and sales tax
 * settings cached for the selected DBA. ChargeAmountModel's change callback recomputes fee and tax
 * before it sets AmountNumeric. That setter, the fee and tax settings, the include flags and the
 * custom-tip flag all lead into InternalCalculateTotal, which writes TotalAmount, and the
 * TotalAmount setter in turn rebuilds the tip options on a background task. Tip options come
 * either from the record data or from the cache's default tip and index, are prepared by
 * TipUIProcessor, and then HandleTipSelect marks one as selected and stores its amount. A DBA
 * change reloads the settings and recalculates.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class TotalAmountViewModel : BaseViewModel, IChargeAmountViewModel, IFormCleaner, ITransactionArgsProvider
    {
        #region Tips

        /// <summary>
        /// Holds the selected tip, the previously selected tip and the default index. It is read
        /// and written both from setters and from the background tip rebuild.
        /// </summary>
        private IGalnelorTipCache TipCache { get; }
        private bool _isCustomTipEnabled;
        private GalnelorTipRecordData _tipRecordData;

        /// <summary>
        /// Assigning record data replaces the tip source and starts a background rebuild of the
        /// options; there is no getter.
        /// </summary>
        public GalnelorTipRecordData TipRecordData
        {
            set
            {
                _tipRecordData = value;
                CalculateBindableTipOptionsAsync();
            }
        }

        /// <summary>
        /// The total is recalculated first, and then the options are rebuilt, because this flag
        /// decides whether a custom slot is added.
        /// </summary>
        public bool IsCustomTipEnabled
        {
            set
            {
                _isCustomTipEnabled = value;
                CalculateTotal();
                CalculateBindableTipOptionsAsync();
            }
        }

        /// <summary>
        /// Filled from the prepared list: the no-tip option at index 0, three options at indices 1
        /// to 3, and the custom option only when a fifth entry exists.
        /// </summary>
        private BindableTipItem _noTipOption;
        private BindableTipItem _tipOption2;
        private BindableTipItem _tipOption3;
        private BindableTipItem _tipOption4;
        private BindableTipItem _customTipOption;

        public BindableTipItem NoTipOption => _noTipOption;

        public BindableTipItem TipOption2 => _tipOption2;

        public BindableTipItem TipOption3 => _tipOption3;

        public BindableTipItem TipOption4 => _tipOption4;

        public BindableTipItem CustomTipOption => _customTipOption;

        private double? _addedTipValue;

        /// <summary>
        /// Writes through to TipCache.SelectedTotalTip, so the cache follows the field; null clears
        /// both.
        /// </summary>
        public double? AddedTipValue
        {
            set
            {
                _addedTipValue = value;
                TipCache.SelectedTotalTip = value;
            }
        }

        private BindableTipItem _lastManuallySelectedTip;

        /// <summary>
        /// The item itself is kept locally, but the cache gets only its PreparedForCache form; a
        /// null item clears the cached value.
        /// </summary>
        public BindableTipItem PreviousAddedTip
        {
            set
            {
                _lastManuallySelectedTip = value;
                TipCache.PreviousSelectedTip = value?.PreparedForCache;
            }
        }

        /// <summary>
        /// Returns null while no tip has been added; otherwise the amount is formatted as currency
        /// into the tip-value resource string.
        /// </summary>
        public string TipValueString
        {
            get
            {
                if (_addedTipValue != null)
                    return string.Format(Strings.TotalAmount_TipValue, _addedTipValue.Value.ToCurrencyString());
                return null;
            }
        }

        /// <summary>
        /// Nothing is awaited: CalculateTips runs on the thread pool and the task is discarded, so
        /// callers continue at once and exceptions from it go unobserved.
        /// </summary>
        private void CalculateBindableTipOptionsAsync() =>
            _ = Task.Run(() => CalculateTips());


        private void CalculateTips()
        {
            // Record data that is itself a sequence of tip items takes this branch; null or any
            // other record data takes the cache-default branch.
            if (_tipRecordData is IEnumerable<BindableTipItem> items)
            {
                // A manually chosen custom tip is kept as is. Otherwise the previous choice is
                // matched by amount against the cached previous tip, within 0.04: a cached 2.50
                // matches an item of 2.53 but not one of 2.55.
                var previousTip = (_lastManuallySelectedTip?.IsCustomTip ?? false) ?
                    _lastManuallySelectedTip : items.FirstOrDefault(item => TipCache.PreviousSelectedTip != null && Math.Abs(item.TipAmount - TipCache.PreviousSelectedTip.TipAmount) < 0.04);

                var itemsList = items.ToList();
                // The no-tip item is inserted first so that it lands in slot 0, which the
                // subscriber reads as NoTipOption.
                itemsList.Insert(0, TipCalculator.GetNoTipItem);
                if (_isCustomTipEnabled)
                {
                    itemsList.Add(TipCalculator.GetCustomTipItem);
                }

                // The subscriber reads slots 0 to 3 unconditionally, so the prepared list must
                // hold at least four entries.
                TipUIProcessor.PrepareTipsForUIElement(itemsList, previousTip).Subscribe(async x =>
                {
                    AmountAdditions.IsTipVisible = true;
                    // The slots are replaced 21 ms after tip visibility is switched on.
                    await Task.Delay(21);
                    _noTipOption = x[0];
                    _tipOption2 = x[1];
                    _tipOption3 = x[2];
                    _tipOption4 = x[3];
                    if (x.Count == 5)
                        _customTipOption = x[4];
                    // With no remembered tip, the no-tip option is selected.
                    HandleTipSelect(previousTip ?? NoTipOption);

                });
                return;
            }
            else
            {
                _ = Task.Run(() =>
                  {
                      // Both cache lookups block this worker through Result. A null default tip
                      // leaves the current options unchanged.
                      TipCache.TryGetDefaultTipItem().Result.Then(t =>
                      {
                          if (t == null) return;
                          TipCache.TryGetDefaultIndexOfTip().Result.Then(i =>
                          {
                              // The default tip is calculated on the base amount alone, without
                              // the convenience fee and sales tax.
                              var calcTipItem = TipCalculator.CalculateTip(t, ChargeAmountModel.AmountNumeric);
                              var items = new List<BindableTipItem>()
                                {
                                    TipCalculator.GetNoTipItem,
                                    null,
                                    null,
                                    null
                                };

                              // Example: index 2 with custom tips disabled builds [no tip, percent
                              // item, calculated tip, null], then drops slot 3 and appends
                              // CustomTipOption, giving four entries.
                              if (i >= 1)
                              {
                                  items[1] = TipCalculator.GetPercentCustomTypeBindableTipItem(TipCalculator.TipTypePercentSelected, t);
                                  items[2] = calcTipItem;
                              }
                              else
                                  items[1] = calcTipItem;

                              // Slot 3 is dropped unless the default index is 3 or custom tips are
                              // enabled. This leaves either three or four entries before the custom
                              // option is added.
                              if (i != 3 && !_isCustomTipEnabled)
                                  items.RemoveAt(3);

                              // CustomTipOption is whatever the last rebuild stored, and null
                              // until one has stored it.
                              items.Add(CustomTipOption);

                              // Same matching rule as the first branch, applied to the list
                              // assembled here.
                              var previousTip = (_lastManuallySelectedTip?.IsCustomTip ?? false) ?
                                       _lastManuallySelectedTip : items.FirstOrDefault(item => TipCache.PreviousSelectedTip != null && Math.Abs(item.TipAmount - TipCache.PreviousSelectedTip.TipAmount) < 0.04);

                              TipUIProcessor.PrepareTipsForUIElement(items, previousTip).Subscribe(async x =>
                              {
                                  AmountAdditions.IsTipVisible = true;
                                  await Task.Delay(21);
                                  _noTipOption = x[0];
                                  _tipOption2 = x[1];
                                  _tipOption3 = x[2];
                                  _tipOption4 = x[3];
                                  // As in the branch above, index 4 is read only when the list
                                  // has five entries.
                                  if (x.Count == 5)
                                      _customTipOption = x[4];
                                  HandleTipSelect(previousTip ?? NoTipOption);
                              });
                          });
                          return;

                      });
                  });
            }

        }

        /// <summary>
        /// With null record data or custom tips disabled, the tapped item becomes the only selected
        /// option and its amount becomes the added tip. Otherwise the cache's default index decides
        /// which option is recomputed against the cached default tip.
        /// </summary>
        private async void HandleTipSelect(BindableTipItem item)
        {
            // When the record is null, the null-conditional gives null and ?? true takes this
            // branch, the same as with custom tips disabled.
            if (!_tipRecordData?.IsCustomTipEnabled ?? true)
            {
                // Tapping the item that is already selected changes nothing.
                if (item.IsSelected) return;
                NoTipOption.IsSelected = false;
                TipOption2.IsSelected = false;
                TipOption3.IsSelected = false;
                TipOption4.IsSelected = false;
                if (CustomTipOption != null) CustomTipOption.IsSelected = false;
                // -1 clears the stored default index.
                TipCache.IndexOfTip = -1;
                item.IsSelected = true;
                AddedTipValue = item.TipAmount;
                // Reassigning the base amount forces a total recalculation through the
                // AmountNumeric setter.
                AmountNumeric = ChargeAmountModel.AmountNumeric;

            }
            else
            {
                await TipCache.TryGetDefaultTipItem().Then(t =>
                {
                    if (t == null) return;
                    _ = TipCache.TryGetDefaultIndexOfTip().Result.Then(i =>
                    {
                        BindableTipItem calcTipItem;
                        switch (i)
                        {
                            // Each numbered case clears every option except the one at its own
                            // index, whose state it leaves as is.
                            case 0:
                                calcTipItem = TipCalculator.GetNoTipItem;
                                TipOption2.IsSelected = false;
                                TipOption3.IsSelected = false;
                                TipOption4.IsSelected = false;
                                CustomTipOption.IsSelected = false;
                                break;
                            case 1:
                                calcTipItem = TipCalculator.GetPercentCustomTypeBindableTipItem(TipOption2, t);
                                NoTipOption.IsSelected = false;
                                TipOption3.IsSelected = false;
                                TipOption4.IsSelected = false;
                                CustomTipOption.IsSelected = false;
                                break;
                            case 2:
                                // Index 2 calculates on the base amount alone, as the
                                // list-building path does.
                                calcTipItem = TipCalculator.CalculateTip(t, ChargeAmountModel.AmountNumeric);
                                NoTipOption.IsSelected = false;
                                TipOption2.IsSelected = false;
                                TipOption4.IsSelected = false;
                                CustomTipOption.IsSelected = false;
                                break;
                            case 3:
                                calcTipItem = TipCalculator.GetPercentCustomTypeBindableTipItem(TipOption4, t);
                                NoTipOption.IsSelected = false;
                                TipOption2.IsSelected = false;
                                TipOption3.IsSelected = false;
                                CustomTipOption.IsSelected = false;
                                break;
                            default:
                                // With no default index in 0 to 3, a tapped custom item is ignored
                                // here.
                                if (item.IsCustomTip) return;
                                NoTipOption.IsSelected = false;
                                TipOption2.IsSelected = false;
                                TipOption3.IsSelected = false;
                                TipOption4.IsSelected = false;
                                CustomTipOption.IsSelected = false;
                                item.IsSelected = true;
                                TipCache.IndexOfTip = -1;
                                _lastManuallySelectedTip = item;
                                AddedTipValue = item.TipAmount;
                                AmountNumeric = ChargeAmountModel.AmountNumeric;
                                return;
                        }

                        // For indices 0 to 3, the tapped item is marked selected, but the stored
                        // tip amount comes from calcTipItem.
                        AmountNumeric = ChargeAmountModel.AmountNumeric;
                        item.IsSelected = true;
                        _lastManuallySelectedTip = item;
                        AddedTipValue = calcTipItem.TipAmount;
                        // The index is stored here, whereas the manual paths write -1.
                        TipCache.IndexOfTip = i;

                    });

                });
            }
        }

        #endregion

        private Action<object, double> _amountNumericChanged;

        public Action<object, double> AmountNumericChanged
        {
            get => _amountNumericChanged;
            set
            {
                _amountNumericChanged = value;
            }
        }

        /// <summary>
        /// Shared by AmountNumeric and TotalAmount: it holds the base amount just after
        /// AmountNumeric is set, and then InternalCalculateTotal overwrites it with the full total.
        /// </summary>
        private double _totalAmount;

        #region Properties

        /// <summary>
        /// The getter therefore returns the recalculated total, not the value assigned: a base of
        /// 100 with 3 percent fee settings reads back as 103.
        /// </summary>
        public double AmountNumeric
        {
            get => _totalAmount;
            set
            {
                _totalAmount = value;
                CalculateTotal();
            }
        }

        /// <summary>
        /// Each recalculation ends here, so every total change also resets tip visibility to the
        /// custom-tip flag and rebuilds the tip options.
        /// </summary>
        public double TotalAmount
        {
            set
            {
                _totalAmount = value;
                AmountAdditions.IsTipVisible = _isCustomTipEnabled;
                CalculateBindableTipOptionsAsync();
            }
        }

        /// <summary>
        /// The label reads Total when any tip, fee or tax line is visible, and Amount otherwise.
        /// </summary>
        public string TotalAmountString =>
            AmountAdditions.TipVisible || AmountAdditions.ConvenienceFeeVisible || AmountAdditions.SalesTaxVisible ?
                Strings.HomePage_AmountPropertyNames_Total : Strings.HomePage_AmountPropertyNames_Amount;


        public ChargeAmountViewModel ChargeAmountModel { get; }

        private DBADropdownViewModel DBADropdownViewModel { get; }

        #endregion

        /// <summary>
        /// The fee and tax editors change the total only for edits made while they are focused. The
        /// closing DBA handler call loads the settings for the DBA selected at construction.
        /// </summary>
        public TotalAmountViewModel(ChargeAmountViewModel chargeAmountModel, DBADropdownViewModel dba,
            IGalnelorConvenienceFeeCache galnelorConvenienceFeeCache, IGalnelorSalesTaxCache galnelorSalesTaxCache, IGalnelorTipCache galnelorTipCache)
        {
            TipCache = galnelorTipCache;
            SalesTaxCache = galnelorSalesTaxCache;
            ConvenienceFeeCache = galnelorConvenienceFeeCache;

            ConveninceFeeAmount = new ChargeAmountViewModel(null, false, 0, null)
            {
                AmountNumericChanged = (sender, amount) =>
                {
                    if (ConveninceFeeAmount.Focused)
                    {
                        // Adds each amount not marked included, using this class's include fields
                        // rather than the flags on AmountAdditions. Example: a fee edited to 3,
                        // with tax 5 not included and the fee included, gives 3 + 5 + 0 = 8.
                        TotalAmount = amount + (_salesTaxIncluded ? 0 : AmountAdditions.SalesTaxAmount) + (_convenienceFeeIncluded ? 0 : AmountAdditions.ConveninceFeeAmount);
                        InternalCalculateConvenienceFee();
                    }
                }
            };

            SalesTaxAmount = new ChargeAmountViewModel(null, false, 0, null)
            {
                AmountNumericChanged = (sender, amount) =>
                {
                    if (SalesTaxAmount.Focused)
                    {
                        TotalAmount = amount + (_salesTaxIncluded ? 0 : AmountAdditions.SalesTaxAmount) + (_convenienceFeeIncluded ? 0 : AmountAdditions.ConveninceFeeAmount);
                        InternalCalculateSalesTax();
                    }
                }
            };

            ChargeAmountModel = chargeAmountModel;
            ChargeAmountModel.AmountNumericChanged += ChargeAmountModel_AmountNumericChanged;

            DBADropdownViewModel = dba;
            DBADropdownViewModel.OnDbaChanged += DbaDropdownViewModel_OnDbaChanged;
            DbaDropdownViewModel_OnDbaChanged();

        }

        #region DBA changed

        /// <summary>
        /// Fee and tax are first taken as percentages of the current _totalAmount, so a total of 50
        /// with a 3 percent fee gives 1.50. InternalCalculateTotal(false) then recomputes both and
        /// pushes them into the editors.
        /// </summary>
        private void DbaDropdownViewModel_OnDbaChanged()
        {
            RefreshGalnelorSettingsFromCache();

            if (_salesTaxRecordData != null)
                AmountAdditions.SalesTaxAmount = Math.Round(_totalAmount * _salesTaxRecordData.CalculatedAmount * 0.01, 2);
            if (_convenienceFeesRecordData != null)
                AmountAdditions.ConveninceFeeAmount = Math.Round(_totalAmount * _convenienceFeesRecordData.CalculatedAmount * 0.01, 2);
            InternalCalculateTotal(false);
        }

        public override void OnManagedDispose()
        {
            ChargeAmountModel.AmountNumericChanged -= ChargeAmountModel_AmountNumericChanged;
            DBADropdownViewModel.OnDbaChanged -= DbaDropdownViewModel_OnDbaChanged;
            base.OnManagedDispose();
        }

        #endregion

        public AmountAdditionState AmountAdditions { get; } = new AmountAdditionState();

        #region Tooltip Frame for Amount

        private bool _showChargeAmoutCustomCursor;
        public bool ShowChargeAmoutCustomCursor
        {
            set
            {
                _showChargeAmoutCustomCursor = value;
            }
        }

        private bool _isTooltipMessageFrameVisible;
        public bool IsTooltipMessageFrameVisible
        {
            set
            {
                _isTooltipMessageFrameVisible = value;
            }
        }

        private bool _isCheck;
        public bool IsCheck
        {
            set
            {
                _isCheck = value;
            }
        }

        public void ShowTotalCreditCard()
        {

        }

        public void ShowTotalCheck()
        {

        }

        private Command _closeTooltipMessageFrameCommand;
        /// <summary>
        /// The command is created on first access and cached in the field.
        /// </summary>
        public Command CloseTooltipMessageFrameCommand => _closeTooltipMessageFrameCommand ?? (_closeTooltipMessageFrameCommand = new Command(CloseTooltipMessageFrame));

        #endregion

        /// <summary>
        /// Used when no fee or tax settings exist or the total is zero: the total is the base
        /// amount plus AmountAdditions.TipAmount.
        /// </summary>
        private void CalculateTotalWithoutTaxes()
        {
            var mainAmount = ChargeAmountModel.AmountNumeric;
            var sum = mainAmount + AmountAdditions.TipAmount;
            TotalAmount = sum;
        }

        private void CalculateTotal() =>
            InternalCalculateTotal(true);

        /// <summary>
        /// Each percentage is taken of a running sum that includes the fee or tax marked included,
        /// and those amounts are subtracted again from the result. Example: base 100, no tip, a 3
        /// percent fee and a 10 percent tax, neither included, gives fee 3.00, tax 10.00 and total
        /// 113.00.
        /// </summary>
        private void InternalCalculateTotal(bool skipTaxCalculations)
        {
            // A zero _totalAmount skips fees and tax entirely.
            if ((_convenienceFeesRecordData == null && _salesTaxRecordData == null) || _totalAmount == 0)
            {
                CalculateTotalWithoutTaxes();
                return;
            }

            var mainAmount = ChargeAmountModel.AmountNumeric;
            var sum = mainAmount + AmountAdditions.TipAmount;

            if (_convenienceFeesRecordData != null)
            {
                // An included fee adds the previous fee value, so each new fee depends on the last
                // one computed.
                sum += AmountAdditions.ConvenienceFeeIncluded ? AmountAdditions.ConveninceFeeAmount : 0;
                AmountAdditions.ConveninceFeeAmount = Math.Round(sum * _convenienceFeesRecordData.CalculatedAmount / 100, 2);
            }

            if (_salesTaxRecordData != null)
            {
                sum += AmountAdditions.SalesTaxIncluded ? AmountAdditions.SalesTaxAmount : 0;
                AmountAdditions.SalesTaxAmount = Math.Round(sum * _salesTaxRecordData.CalculatedAmount / 100, 2);
            }

            var resultSum = sum + AmountAdditions.ConveninceFeeAmount + AmountAdditions.SalesTaxAmount - (_convenienceFeesRecordData != null && AmountAdditions.ConvenienceFeeIncluded ? AmountAdditions.ConveninceFeeAmount : 0) - (_salesTaxRecordData != null && AmountAdditions.SalesTaxIncluded ? AmountAdditions.SalesTaxAmount : 0);

            TotalAmount = resultSum;
            // CalculateTotal passes true and stops here, so only the DBA-change path pushes the
            // new amounts into the fee and tax editors.
            if (skipTaxCalculations) return;
            InternalCalculateConvenienceFee();
            InternalCalculateSalesTax();
        }

        /// <summary>
        /// Clears only tip state, in the fields and the cache; amounts, fees and tax are left as
        /// they are. The fields are written directly, so no setter starts a recalculation.
        /// </summary>
        public void CleanForm()
        {
            _lastManuallySelectedTip = null;
            _addedTipValue = null;
            TipCache.SelectedTotalTip = null;
            TipCache.PreviousSelectedTip = null;
            TipCache.IndexOfTip = -1;
        }

        public void CloseTooltipMessageFrame()
        {
            IsTooltipMessageFrameVisible = false;
            IsCheck = false;
        }

        /// <summary>
        /// Only focused edits of the base amount count. Fee and tax are recomputed from the new
        /// value before AmountNumeric recalculates the total: 20.00 with a 2.5 percent fee gives
        /// 0.50, and with no settings both become 0.
        /// </summary>
        private void ChargeAmountModel_AmountNumericChanged(object sender, double e)
        {
            if (ChargeAmountModel.Focused)
            {
                AmountAdditions.ConveninceFeeAmount = _convenienceFeesRecordData != null ? Math.Round(e * _convenienceFeesRecordData.CalculatedAmount / 100, 2) : 0;
                AmountAdditions.SalesTaxAmount = _salesTaxRecordData != null ? Math.Round(e * _salesTaxRecordData.CalculatedAmount / 100, 2) : 0;
                AmountNumeric = e;

            }
        }

        /// <summary>
        /// Copies the current additions into the transaction args; the fee rate is 0 when no
        /// settings are loaded.
        /// </summary>
        public void Provide(ref IBaseTransactionArgs args)
        {
            args.TipAmount = AmountAdditions.TipAmount;
            args.ConvenienceFee = AmountAdditions.ConveninceFeeAmount;
            args.ConvenienceFeeTaxAmount = AmountAdditions.ConveninceFeeAmount;
            args.ConvenienceFeeTaxRate = _convenienceFeesRecordData?.CalculatedAmount ?? 0;
            args.IncludeTax = AmountAdditions.SalesTaxIncluded;
            args.IncludeCardConvenienceFee = AmountAdditions.ConvenienceFeeIncluded;
        }


        #region MyRegion

        private IGalnelorSalesTaxCache SalesTaxCache { get; }
        private IGalnelorConvenienceFeeCache ConvenienceFeeCache { get; }

        public ChargeAmountViewModel ConveninceFeeAmount { get; }
        public ChargeAmountViewModel SalesTaxAmount { get; }
        private GalnelorConvenienceFeesRecordData _convenienceFeesRecordData;

        /// <summary>
        /// Each assignment recalculates the total; null means the current DBA has no fee settings.
        /// </summary>
        private GalnelorConvenienceFeesRecordData ConvenienceFeesRecordData
        {
            set
            {
                _convenienceFeesRecordData = value;
                CalculateTotal();
            }
        }

        /// <summary>
        /// False when no fee settings are loaded.
        /// </summary>
        public bool IsConvenienceFeeCheckboxVisible => _convenienceFeesRecordData?.ShowConvenienceFee ?? false;

        private GalnelorSalesTaxRecordData _salesTaxRecordData;

        private GalnelorSalesTaxRecordData SalesTaxRecordData
        {
            set
            {
                _salesTaxRecordData = value;
                CalculateTotal();
            }
        }

        public bool IsSalesTaxCheckboxVisible => _salesTaxRecordData?.ShowTax ?? false;

        private bool _salesTaxIncluded;

        /// <summary>
        /// Flipped by ToggleSalesTaxIncludedCommand; each change recalculates the total.
        /// </summary>
        public bool SalesTaxIncluded
        {
            set
            {
                _salesTaxIncluded = value;
                CalculateTotal();
            }
        }

        private bool _convenienceFeeIncluded;

        /// <summary>
        /// Flipped by ToggleConvenienceFeeIncludedCommand; each change recalculates the total.
        /// </summary>
        public bool ConvenienceFeeIncluded
        {
            set
            {
                _convenienceFeeIncluded = value;
                CalculateTotal();
            }
        }

        private void This_FeeOrTaxCheckboxToggled(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// The cap is a percentage of _totalAmount: a total of 200 with MaxAmount 8 gives 16, and
        /// with no settings it is 0.
        /// </summary>
        public double MaxSalesTaxAmount => _salesTaxRecordData != null ? _totalAmount * _salesTaxRecordData.MaxAmount * 0.01 : 0;

        public bool IsSalesTaxEditable => _salesTaxRecordData?.Editable ?? false;

        /// <summary>
        /// Editable only when settings exist and SenderOption is false; null settings count as not
        /// editable.
        /// </summary>
        public bool CanSalesTaxAmountEdit => !(_salesTaxRecordData?.SenderOption ?? true);

        private bool _showSalesTaxCustomCursor;

        public bool ShowSalesTaxCustomCursor
        {
            set
            {
                _showSalesTaxCustomCursor = value;
            }
        }

        private Command _toggleConvenienceFeeIncludedCommand;
        public Command ToggleConvenienceFeeIncludedCommand => _toggleConvenienceFeeIncludedCommand ?? (_toggleConvenienceFeeIncludedCommand = new Command(() =>
        {
            ConvenienceFeeIncluded = !_convenienceFeeIncluded;
        }));

        private Command _toggleSalesTaxIncludedCommand;
        public Command ToggleSalesTaxIncludedCommand => _toggleSalesTaxIncludedCommand ?? (_toggleSalesTaxIncludedCommand = new Command(() =>
        {
            SalesTaxIncluded = !_salesTaxIncluded;
        }));

        /// <summary>
        /// Copies the computed fee into the fee editor's displayed amount.
        /// </summary>
        private void InternalCalculateConvenienceFee()
        {
            ConveninceFeeAmount.DisplayedAmount = AmountAdditions.ConveninceFeeAmount;
        }

        /// <summary>
        /// Copies the computed tax into the tax editor's displayed amount.
        /// </summary>
        private void InternalCalculateSalesTax()
        {
            SalesTaxAmount.DisplayedAmount = AmountAdditions.SalesTaxAmount;
        }

        private void SalesTaxAmount_AmountNumericChanged(object sender, double value)
        {
        }

        /// <summary>
        /// Looks up both settings by the selected company's id and blocks on each task's Result.
        /// When the lookup or the Then chain yields null, the record is set to null; each
        /// assignment recalculates the total.
        /// </summary>
        private void RefreshGalnelorSettingsFromCache()
        {
            if ((SalesTaxCache.TryGetGalnelorSalesTaxSettingsByDba($"{DBADropdownViewModel.SelectedCompany?.CompanyId}").Result?.Then(record =>
            {
                SalesTaxRecordData = record;
            }) ?? null) == null)
            {
                SalesTaxRecordData = null;
            }
            if ((ConvenienceFeeCache.TryGetGalnelorCardConvenienceFeeSettingsByDba($"{DBADropdownViewModel.SelectedCompany?.CompanyId}").Result?.Then(record =>
            {
                ConvenienceFeesRecordData = record;
            }) ?? null) == null)
            {
                ConvenienceFeesRecordData = null;
            }
        }

        #endregion
    }
}
