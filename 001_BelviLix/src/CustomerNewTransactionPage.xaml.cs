/*
 * Sets up the customer new-transaction page. It configures the sales tax and charge amount inputs
 * from view-model flags, and keeps keyboard focus, scroll position and one shared tooltip frame in
 * step for the three entries in the scroll view. The constructor sets up both inputs, builds the
 * focus queue and focuses the first visible, editable entry. Later flag changes redo the input
 * setup through PropertyChanged. Focus changes from the Focused handlers and the Previous/Next
 * taps go through the CurrentlyFocused setter, which hides the tooltip; scrolling hides it as
 * well, and each tooltip visibility change scrolls back to the focused entry.
 */
using BelviLix.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class CustomerNewTransactionPage : BindableNavigablePage<CustomerNewTransactionViewModel>
    {
        /// <summary>
        /// Null until an entry is focused, which happens in ConstructorQueueInit or the Focused
        /// handlers. Previous_Tapped and Next_Tapped fall back to the sales tax entry while it is
        /// null.
        /// </summary>
        FocusableTargetTypeForCustomerTransaction? currentlyFocused;
        /// <summary>
        /// Built once by InitializeFocusQueue and holds one item per entry in
        /// AllControlsUnderScrollView.
        /// </summary>
        List<FocusQueueItemForCustomerTransaction> focusQueue;

        /// <summary>
        /// The input setup has to run after InitializeComponent, because it writes to the
        /// XAML-named controls.
        /// </summary>
        public CustomerNewTransactionPage(CustomerNewTransactionViewModel vm) : base(vm)
        {
            InitializeComponent();
            SetSalesTaxAmountAsKeyboardInput();
            SetChargeAmountAsKeyboardInput();
            ConstructorQueueInit();
        }

        /// <summary>
        /// Builds a new array on each access. Only these three entries take part in focus
        /// navigation; billingAmountInput is not among them.
        /// </summary>
        IEnumerable<CustomerTransactionEntry> AllControlsUnderScrollView => new[] { salesTaxAmountInput, purchaseOrderNumberInput, emailInput };

        /// <summary>
        /// First throws InvalidOperationException when no entry carries the given target, so only
        /// the three queue targets are valid arguments.
        /// </summary>
        CustomerTransactionEntry GetFocusableControlForFocusableTargetType(FocusableTargetTypeForCustomerTransaction type)
            => AllControlsUnderScrollView.First(e => e.FocusableTarget == type);

        /// <summary>
        /// Sales tax, purchase order and email, in that order; the first and the last field are
        /// their own previous and next. Focusing a field makes it current and sets Previous/Next.
        /// </summary>
        void InitializeFocusQueue()
        {
            var order = new[] { FocusableTargetTypeForCustomerTransaction.SalesTaxAmountEntry, FocusableTargetTypeForCustomerTransaction.PurchaseOrderNumberEntry, FocusableTargetTypeForCustomerTransaction.EmailEntry };
            // Clamping the neighbour index makes the ends point to themselves. For example, i = 0
            // gives previous order[0] and next order[1], and i = 2 gives previous order[1] and
            // next order[2].
            focusQueue = order.Select((t, i) => new FocusQueueItemForCustomerTransaction(order[Math.Max(i - 1, 0)], t, order[Math.Min(i + 1, order.Length - 1)])).ToList();
            foreach (var control in AllControlsUnderScrollView)
            {
                // The handler closes over the loop variable. This is safe here because foreach
                // creates a fresh variable on each pass.
                control.Focused += (s, e) =>
                {
                    var item = focusQueue.First(q => q.Current == control.FocusableTarget);
                    CurrentlyFocused = item.Current;
                    // A button is disabled only where the neighbour is the entry itself, so
                    // Previous is off on the sales tax entry and Next is off on the email entry.
                    Previous.IsEnabled = item.Previous != item.Current;
                    Next.IsEnabled = item.Next != item.Current;
                };
            }
        }

        /// <summary>
        /// Nothing happens until an entry has been focused. This keeps the focused entry in view
        /// after the tooltip appears or disappears and the layout shifts.
        /// </summary>
        void AdjustScrollDetailsForKeyBoardSelectedView()
        {
            if (currentlyFocused != null)
                this.scrollView.AdjustScrollDetailsForSelectedEntryUsingAbsoluteValue(GetFocusableControlForFocusableTargetType(currentlyFocused.Value));
        }

        void SetSalesTaxAmountAsKeyboardInput()
        {
            // The numeric keyboard, the mask and the max button all follow the single
            // IsSalesTaxAmountRequired flag. When the flag is false, the mask is cleared and the
            // button is hidden.
            this.salesTaxAmountInput.IsValueNumericKeyboardInput = ViewModel.IsSalesTaxAmountRequired;
            this.salesTaxAmountInput.Mask = ViewModel.IsSalesTaxAmountRequired ? "$[00000000].[00]" : string.Empty;
            // ApplyTemplate re-applies the entry's template so that the new keyboard and mask
            // settings take effect.
            this.salesTaxAmountInput.ApplyTemplate();

            this.MaxSalesTaxAmountButton.IsVisible = ViewModel.IsSalesTaxAmountRequired;
        }

        void SetChargeAmountAsKeyboardInput()
        {
            // Works the same way as the sales tax setup, but is driven by
            // IsChargeAmountForVirtualTerminalRequired, and this input has no max button.
            this.billingAmountInput.IsValueNumericKeyboardInput = ViewModel.IsChargeAmountForVirtualTerminalRequired;
            this.billingAmountInput.Mask = ViewModel.IsChargeAmountForVirtualTerminalRequired ? "$[00000000].[00]" : string.Empty;
            this.billingAmountInput.ApplyTemplate();
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the two flag properties are handled; every other property change is ignored.
            switch (e.PropertyName)
            {
                case nameof(ViewModel.IsSalesTaxAmountRequired):
                    SetSalesTaxAmountAsKeyboardInput();
                    break;
                case nameof(ViewModel.IsChargeAmountForVirtualTerminalRequired):
                    SetChargeAmountAsKeyboardInput();
                    break;
            }
        }

        protected override void SubscribeToViewModel()
        {
            // All three handlers are added before the base call, and UnsubscribeFromViewModel
            // removes exactly the same three, so any new handler needs a matching line in both
            // methods.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            this.scrollView.Scrolled += ScrollView_Scrolled;
            this.TooltipMessageFrame.PropertyChanged += TooltipMessageFrame_PropertyChanged;
            base.SubscribeToViewModel();
        }

        protected override void UnsubscribeFromViewModel()
        {
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            this.scrollView.Scrolled -= ScrollView_Scrolled;
            this.TooltipMessageFrame.PropertyChanged -= TooltipMessageFrame_PropertyChanged;
            base.UnsubscribeFromViewModel();
        }

        void TooltipMessageFrame_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts to both showing and hiding, since either one changes the layout around the
            // focused entry.
            if (e.PropertyName == nameof(this.TooltipMessageFrame.IsVisible))
            {
                AdjustScrollDetailsForKeyBoardSelectedView();
            }
        }

        void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            // Any scroll dismisses the tooltip. The resulting IsVisible change then triggers a
            // re-scroll to the focused entry.
            if (this.TooltipMessageFrame.IsVisible)
            {
                this.TooltipMessageFrame.IsVisible = false;
            }
        }

        public void MaxSalesTaxAmountTooltipClick(object sender, EventArgs e)
        {
            // The tooltip is shown only when the view model's InfoMessageKey equals the resource
            // name TooltipMessage_MaxSalesTaxAmount; any other key does nothing.
            switch (ViewModel.SalesTaxAmount.InfoMessageKey)
            {
                case nameof(Strings.TooltipMessage_MaxSalesTaxAmount):
                    ShowTooltipMessageFrame(MaxSalesTaxAmountFrame, Strings.TooltipMessage_MaxSalesTaxAmount);
                    break;

                default:
                    break;
            }
        }

        void ShowTooltipMessageFrame(View tooltipFrame, string message)
        {
            // Acts as a toggle: a second request while the tooltip already sits at the target
            // frame's position hides it instead of showing it again.
            if (this.TooltipMessageFrame.IsVisible
                && tooltipFrame.X == this.TooltipMessageFrame.X
                && tooltipFrame.Y == this.TooltipMessageFrame.Y)
            {
                this.TooltipMessageFrame.IsVisible = false;
                return;
            }

            this.TooltipMessageFrameText.Text = message;
            this.TooltipMessageFrame.IsVisible = true;
            // The tooltip moves into the target frame's grid row, column and spans, so it covers
            // the same cell.
            Grid.SetRow(this.TooltipMessageFrame, Grid.GetRow(tooltipFrame));
            Grid.SetRowSpan(this.TooltipMessageFrame, Grid.GetRowSpan(tooltipFrame));
            Grid.SetColumn(this.TooltipMessageFrame, Grid.GetColumn(tooltipFrame));
            Grid.SetColumnSpan(this.TooltipMessageFrame, Grid.GetColumnSpan(tooltipFrame));
        }

        FocusableTargetTypeForCustomerTransaction? CurrentlyFocused
        {
            // Setter only, with no getter; reads use the field. Every focus change goes through
            // here so that the tooltip is always hidden on a focus move.
            set
            {
                currentlyFocused = value;
                this.TooltipMessageFrame.IsVisible = false;
            }
        }

        public void ConstructorQueueInit()
        {
            InitializeFocusQueue();
            // Picks the first entry, in OrderBySpatial's order, that is visible and not read-only.
            // If none qualifies, nothing is focused and currentlyFocused stays null.
            foreach (var control in AllControlsUnderScrollView.OrderBySpatial(removeDuplicates: true))
            {
                if (control.IsVisible == true && !control.IsReadOnly)
                {
                    CurrentlyFocused = control.FocusableTarget;
                    // ApplyTemplate runs before Focus, so the entry's keyboard and mask settings
                    // are in place when it takes focus.
                    control.ApplyTemplate();
                    control.Focus();
                    this.scrollView.AdjustScrollDetailsForSelectedEntryUsingAbsoluteValue(control);
                    return;
                }
            }
        }

        void PreviousNext_FocusedHandler(object sender, FocusEventArgs e)
        {
            // Acts only when the focused button sits in the same grid row as
            // GenericNavigateFocusControlsGrid. It then collapses the first two keyboard grid rows
            // to 0 height, leaves a 1-unit row and gives the last row 80 units.
            if (Grid.GetRow((View)sender) == Grid.GetRow(GenericNavigateFocusControlsGrid))
            {
                GeneralKeyboardGrid.RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = new GridLength(0, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(0, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(80, GridUnitType.Absolute) }
                };
            }
        }

        void Previous_Tapped(object sender, EventArgs arg)
        {
            ((View)GetFocusableControlForFocusableTargetType(currentlyFocused ?? FocusableTargetTypeForCustomerTransaction.SalesTaxAmountEntry)).Unfocus();
            // The buttons are set here for the case of stepping back from the email entry to the
            // sales tax entry. When focus succeeds, the Focused handler sets them again from the
            // queue.
            Previous.IsEnabled = false;
            Next.IsEnabled = true;

            // On the sales tax entry, neither branch runs: the entry stays unfocused, with
            // Previous disabled and Next enabled.
            if (currentlyFocused == FocusableTargetTypeForCustomerTransaction.PurchaseOrderNumberEntry)
            {
                CurrentlyFocused = FocusableTargetTypeForCustomerTransaction.SalesTaxAmountEntry;
                GetFocusableControlForFocusableTargetType(currentlyFocused.Value).Focus();
                this.scrollView.AdjustScrollDetailsForSelectedEntryUsingAbsoluteValue((View)GetFocusableControlForFocusableTargetType(currentlyFocused.Value));
            }
            else if (currentlyFocused == FocusableTargetTypeForCustomerTransaction.EmailEntry)
            {
                // Purchase order is the middle entry, so both directions stay enabled.
                Previous.IsEnabled = true;
                CurrentlyFocused = FocusableTargetTypeForCustomerTransaction.PurchaseOrderNumberEntry;
                GetFocusableControlForFocusableTargetType(currentlyFocused.Value).Focus();
                this.scrollView.AdjustScrollDetailsForSelectedEntryUsingAbsoluteValue((View)GetFocusableControlForFocusableTargetType(currentlyFocused.Value));
            }
        }

        /// <summary>
        /// Mirrors Previous_Tapped: it steps from sales tax to purchase order or from purchase
        /// order to email. On the email entry it only unfocuses, with Next disabled. Both
        /// parameters are unused.
        /// </summary>
        void Next_Tapped(object ignoreThisParam, EventArgs ignoreThisParam2)
        {
            ((View)GetFocusableControlForFocusableTargetType(currentlyFocused ?? FocusableTargetTypeForCustomerTransaction.SalesTaxAmountEntry)).Unfocus();
            Previous.IsEnabled = true;
            Next.IsEnabled = false;

            if (currentlyFocused == FocusableTargetTypeForCustomerTransaction.PurchaseOrderNumberEntry)
            {
                CurrentlyFocused = FocusableTargetTypeForCustomerTransaction.EmailEntry;
                GetFocusableControlForFocusableTargetType(currentlyFocused.Value).Focus();
                this.scrollView.AdjustScrollDetailsForSelectedEntryUsingAbsoluteValue((View)GetFocusableControlForFocusableTargetType(currentlyFocused.Value));
            }
            else if (currentlyFocused == FocusableTargetTypeForCustomerTransaction.SalesTaxAmountEntry)
            {
                // Purchase order is the middle entry, so Next is turned back on.
                Next.IsEnabled = true;
                CurrentlyFocused = FocusableTargetTypeForCustomerTransaction.PurchaseOrderNumberEntry;
                GetFocusableControlForFocusableTargetType(currentlyFocused.Value).Focus();
                this.scrollView.AdjustScrollDetailsForSelectedEntryUsingAbsoluteValue((View)GetFocusableControlForFocusableTargetType(currentlyFocused.Value));
            }
        }

        public enum FocusableTargetTypeForCustomerTransaction
        {
            /// <summary>
            /// Only the first three values have controls on this page. The remaining values are not
            /// in AllControlsUnderScrollView, so they must not be passed to
            /// GetFocusableControlForFocusableTargetType.
            /// </summary>
            SalesTaxAmountEntry,
            PurchaseOrderNumberEntry,
            EmailEntry,
            // the fields of the card, check and common-field views
            Cardnumber,
            ExpirationDate,
            CvvNewCard,
            CvvExistCard,
            CardholderName,
            AuthCode,
            AccountName,
            RoutingNumber,
            AccountNumber,
            RecipientEmail
        }

        /// <summary>
        /// An immutable triple of neighbour targets. Equal values mark the end of the queue in that
        /// direction.
        /// </summary>
        class FocusQueueItemForCustomerTransaction
        {
            public FocusQueueItemForCustomerTransaction(FocusableTargetTypeForCustomerTransaction previous, FocusableTargetTypeForCustomerTransaction current, FocusableTargetTypeForCustomerTransaction next)
            {
                Previous = previous;
                Current = current;
                Next = next;
            }

            public FocusableTargetTypeForCustomerTransaction Previous { get; }

            public FocusableTargetTypeForCustomerTransaction Current { get; }

            public FocusableTargetTypeForCustomerTransaction Next { get; }
        }
    }
}
