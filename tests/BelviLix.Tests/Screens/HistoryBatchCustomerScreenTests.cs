/*
 * Drives the history, batch, customer and recurring schedule screens end to end. Each test signs
 * in, makes its own data through the domain services (Sell for sales, ICustomerService and
 * IRecurringSheduleService for the rest), opens a root screen with Root, then acts through view
 * model commands and page event handlers. After each step it waits on the page, top modal or
 * property state the step leads to. Server data is shared between tests, so names carry a Guid
 * fragment and filters narrow lists to one test's rows. DIContainer.Instance and
 * Application.Current are shared too, and the [Collection("app")] attribute keeps these tests from
 * running in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.iOS.SDK.Application;
using BelviLix.Tests.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static BelviLix.Tests.App.AppSteps;

namespace BelviLix.Tests.Screens
{
    /// <summary>
    /// Transaction history and details, batches, customers and recurring schedules as the app shows
    /// them: started as the iOS host starts it, signed in as the seed user, then through the view
    /// models and pages that the ViewModelResolver and PageResolver give, against the server
    /// stand-in.
    /// </summary>
    [Collection("app")]
    public class HistoryBatchCustomerScreenTests
    {
        /// <summary>
        /// Opens a root screen the way the tab bar does: a new scope, its start view model, its page.
        /// </summary>
        private static (T vm, Page page) Root<T>(params Autofac.Core.Parameter[] parameters) where T : BaseViewModel
        {
            // Every test calls this after SignedIn, and opening details or another root later goes
            // through it again, so each screen starts from the scope reset here.
            var resolver = DIContainer.Instance.Resolve<ViewModelResolver>();
            // The scope is reset before the start view model is resolved, so the resolution below
            // runs in the new scope and not the previous screen's.
            resolver.ResetScope();
            // The parameters go to the start view model's resolution; the paging step passes the
            // current filter bubbles and a record limit this way.
            resolver.ResolveStartViewModel(out T vm, parameters);
            // The page type comes from the resolver's mapping for the view model, which is why
            // callers assert the page type they expect.
            var page = DIContainer.Instance.Resolve<IPageResolver>().Resolve(vm);
            ((global::BelviLix.App)Application.Current).UseRootScreen(page, false);
            // Both are returned: tests drive the view model and look up named elements on the
            // page.
            return (vm, page);
        }

        /// <summary>
        /// Makes one successful card sale and returns its Transaction, whose ReferenceNumber and
        /// Batch the tests match against screen rows. The card defaults to the number shown in the
        /// signature.
        /// </summary>
        internal static Transaction Sell(double amount, string name, string card = "4111111111111111")
        {
            var service = DIContainer.Instance.Resolve<ITransactionService>();
            // The args object is taken from the service and its fields are set here, not built
            // from scratch.
            var args = service.CardNumberTransactionArgs;
            args.CardNumber = card;
            // The expiry is two years after the day of the run, so it never lies in the past
            // whenever the suite runs.
            args.ExpirationDate = DateTime.Today.AddYears(2);
            args.ChargeAmount = amount;
            args.CardholderName = name;
            var sale = service.CreateSaleTransactionWithCardNumber(args);
            // A refused sale fails the calling test at once, with the server's error message as
            // the failure text.
            Assert.True(sale.IsSuccess, sale.ErrorMessage?.Message);
            return sale.Data;
        }

        [Fact]
        public async Task HistoryShowsTheRangeNarrowsByAFilterAndLoadsMore()
        {
            await SignedIn();
            // Six hex characters of a new Guid make the cardholder name unique, so the name filter
            // below matches exactly these three sales.
            var name = "Screen " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var sold = new[] { Sell(1.11, name), Sell(2.22, name), Sell(3.33, name) };

            var (history, page) = Root<TransactionHistoryViewModel>();
            Assert.IsType<TransactionHistoryPage>(page);
            // The first, unfiltered load only has to contain one of the new sales; other tests'
            // sales may fill the rest.
            Assert.True(await WaitFor(() => !history.IsRefreshing && history.Transactions.Any(t => t.Name == name)));

            // A filter is applied by adding a bubble (type CardholderName, label "Name", value and
            // text the name), then refreshing so the list is queried again.
            history.BubblesViewModel.Bubbles.Add(new Bubble2<HistoryFilterType>(HistoryFilterType.CardholderName, "Name", name, name));
            history.RefreshCommand.Execute(null);
            // Only rows with IsItem count; the expected 3 are the three sales above.
            Assert.True(await WaitFor(() => !history.IsRefreshing && history.Transactions.Count(t => t.IsItem) == 3));
            Assert.All(history.Transactions.Where(t => t.IsItem), t => Assert.Equal(name, t.Name));
            // Rows are matched by suffix, so each shown ReferenceNumber only has to end with the
            // stored one.
            Assert.All(sold, s => Assert.Contains(history.Transactions, t => t.IsItem && t.ReferenceNumber.EndsWith(s.ReferenceNumber)));
            history.OpenDatePickerCommand.Execute(null);
            // The date picker is a modal OptionsView whose binding context holds the options.
            Assert.True(await WaitFor(() => TopModal(Application.Current) is OptionsView));
            var dates = (OptionsViewModel)TopModal(Application.Current).BindingContext;
            // The option is passed as a list of selected items. Yesterday must empty the list
            // because all three sales were made today.
            dates.OptionSelectedCommand.Execute(dates.Items.Where(o => Equals(o.Value, HistoryDate.Yesterday)).ToList());
            Assert.True(await WaitFor(() => !history.IsRefreshing && !history.Transactions.Any(t => t.IsItem)));

            // A next page ends at the oldest shown transaction, so it repeats that one.
            var (paged, _) = Root<TransactionHistoryViewModel>(history.BubblesViewModel.ToDIParameter(), new TransactionHistoryRecordsArgs { MaxRecords = 2 }.ToDIParameter());
            // A limit of 2 against 3 matching sales leaves HasMore true after the first page.
            Assert.True(await WaitFor(() => !paged.IsRefreshing && paged.HasMore));
            Assert.Equal(2, paged.Transactions.Count(t => t.IsItem));
            paged.LoadMoreTransactionHistory();
            // Exactly 3 after loading more: with the repeat the comment above describes, a list
            // that kept both copies would show 4.
            Assert.True(await WaitFor(() => !paged.IsLoading && paged.Transactions.Count(t => t.IsItem) == 3));
        }

        [Fact]
        public async Task DetailsVoidChangesTheTransactionAndASecondVoidShowsTheGatewayError()
        {
            var app = await SignedIn();
            var sale = Sell(4.44, "Void Screen");
            // History is opened as the root first, so the details page is pushed onto it and the
            // void returns to TransactionHistoryPage.
            Root<TransactionHistoryViewModel>();
            // The reference number is parsed to a double because Create takes a double.
            var details = HistoryDetailsViewModel.Create(double.Parse(sale.ReferenceNumber), false);
            var page = Assert.IsType<HistoryDetailsPage>(DIContainer.Instance.Resolve<IPageResolver>().Resolve(details));
            await DIContainer.Instance.Resolve<INavigationPage>().PushProviderAsync(page);
            // CanVoid is awaited as well as loading, so the void command is not run before the
            // screen allows it.
            Assert.True(await WaitFor(() => !details.IsLoading && details.CanVoid));

            details.VoidClickCommand.Execute(null);
            // The void button only opens the VoidTransactionPopup; the void itself runs from the
            // popup's VoidCommand.
            Assert.True(await WaitFor(() => TopModal(app) is VoidTransactionPopup));
            ((VoidPopupViewModel)TopModal(app).BindingContext).VoidCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is TransactionHistoryPage));
            // The void is checked through ITransactionService, not through what the screen shows.
            var stored = await DIContainer.Instance.Resolve<ITransactionService>().GetTransactionDetails(double.Parse(sale.ReferenceNumber));
            Assert.True(stored.Data.IsVoid);

            // The second popup is built by hand from the stored, already void transaction, since
            // the details screen has been left.
            var again = new VoidPopupViewModel(DIContainer.Instance.Resolve<ITransactionService>(), stored.Data);
            await DIContainer.Instance.Resolve<INavigationPage>().PushProviderModalAsync(new VoidTransactionPopup(again));
            again.VoidCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is CKPopup));
            // The refusal shows as a CKPopup; only the start of its MessageLbl text is checked.
            Assert.StartsWith("Transaction Previously Voided", TopModal(app).FindByName<Label>("MessageLbl").Text);
        }

        /// <summary>
        /// Opens the details screen of a sale on top of a fresh history root and returns its view
        /// model once it has loaded and CanRefund is true. The refund, comma-culture and adjust
        /// tests start here.
        /// </summary>
        private static async Task<HistoryDetailsViewModel> OpenDetails(Transaction sale)
        {
            Root<TransactionHistoryViewModel>();
            var details = HistoryDetailsViewModel.Create(double.Parse(sale.ReferenceNumber), false);
            await DIContainer.Instance.Resolve<INavigationPage>().PushProviderAsync(DIContainer.Instance.Resolve<IPageResolver>().Resolve(details));
            Assert.True(await WaitFor(() => !details.IsLoading && details.CanRefund));
            return details;
        }

        [Fact]
        public async Task DetailsPartialRefundShowsWhatIsLeftAndARefundAboveItShowsTheGatewayError()
        {
            var app = await SignedIn();
            var sale = Sell(12.34, "Refund Screen");
            var details = await OpenDetails(sale);

            details.RefundCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is HistoryRefundPage));
            var refund = (HistoryRefundViewModel)Detail(app).CurrentPage.BindingContext;
            refund.SelectPartialRefundCommand.Execute(null);
            // 5 is refunded from the 12.34 sale.
            refund.ChargeAmountModel.AmountNumeric = 5;
            refund.RefundCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is HistoryDetailsPage));
            // After the refund the screen returns to the details page, which reloads and shows
            // this badge text.
            Assert.True(await WaitFor(() => !details.IsLoading && details.BadgeText == "PARTIALLY REFUNDED"));

            details.RefundCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is HistoryRefundPage));
            refund = (HistoryRefundViewModel)Detail(app).CurrentPage.BindingContext;
            // The new limit is 12.34 - 5 = 7.34, compared to 2 decimal places.
            Assert.Equal(7.34, refund.AmountLimit, 2);
            refund.SelectPartialRefundCommand.Execute(null);
            refund.ChargeAmountModel.AmountNumeric = 8;
            // 8 is above the 7.34 limit, so the refund command cannot run.
            Assert.False(refund.RefundCommand.CanExecute(null));

            // Another device refunds first, so the full refund the screen still offers is above what is left.
            Assert.True((await DIContainer.Instance.Resolve<ITransactionService>().RefundTransaction(double.Parse(sale.ReferenceNumber), 5, null, null)).IsSuccess);
            // The count is taken first so the wait below looks for a new alert, not one already
            // there.
            var alerts = Forms.Alerts.Count;
            refund.SelectFullRefundCommand.Execute(null);
            refund.RefundCommand.Execute(null);
            Assert.True(await WaitFor(() => Forms.Alerts.Count > alerts));
            // The refund is asked for with the 7.34 the screen still has as its limit while only
            // 2.34 is left on the server, so the gateway refuses it.
            Assert.StartsWith("Refund amount exceeds sale amount", Forms.Alerts.Last().Message);
            // The alert is answered with true.
            Forms.Alerts.Last().SetResult(true);
        }

        [Fact]
        public async Task OnACommaDecimalDeviceARefundTakesItsAmountAndTheDetailsShowWhatIsLeft()
        {
            var app = await SignedIn();
            var sale = Sell(12.34, "Comma Refund");
            // The current culture is saved so the finally block can put it back even when an
            // assertion fails, and other tests see the usual culture.
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma, so 2.5 is formatted as "2,5".
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // 2.5 is refunded through the service while the comma culture is in force.
                Assert.True((await DIContainer.Instance.Resolve<ITransactionService>().RefundTransaction(double.Parse(sale.ReferenceNumber), 2.5, null, null)).IsSuccess);
                var details = await OpenDetails(sale);
                details.RefundCommand.Execute(null);
                Assert.True(await WaitFor(() => Detail(app).CurrentPage is HistoryRefundPage));
                // 12.34 - 2.5 = 9.84 is the expected limit; a comma figure misread in formatting
                // or parsing would give a different limit.
                Assert.Equal(9.84, ((HistoryRefundViewModel)Detail(app).CurrentPage.BindingContext).AmountLimit, 2);
            }
            finally
            {
                // Restored in finally so a failure above cannot leave the comma culture for the
                // next test.
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public async Task DetailsAdjustShowsTheNewDescriptionAndTheReceiptMailCarriesTheFigures()
        {
            var app = await SignedIn();
            var sale = Sell(6.66, "Adjust Screen");
            var details = await OpenDetails(sale);

            details.AdjustCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is AdjustPage));
            var adjust = (AdjustViewModel)Detail(app).CurrentPage.BindingContext;
            adjust.Description = "Table 9";
            // RightTextClick saves the description; Saving goes false once the save is done.
            adjust.RightTextClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => !adjust.Saving));
            // LeftIconClick goes back to the details page, which reloads.
            adjust.LeftIconClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is HistoryDetailsPage));
            // The list may be null while loading, so the null-conditional Any is compared with
            // true.
            Assert.True(await WaitFor(() => !details.IsLoading && details.AdditionalInformationItems?.Any(i => i.Value == "Table 9") == true));

            // RightIconClick on the details screen opens the receipt mail popup.
            details.RightIconClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => TopModal(app) is SendEmailPopup));
            var email = (SendEmailViewModel)TopModal(app).BindingContext;
            email.Email = "adjusted@belvilix.test";
            email.SendCommand.Execute(null);
            // The popup closes after sending, leaving no top modal.
            Assert.True(await WaitFor(() => TopModal(app) == null));
            using var client = new System.Net.Http.HttpClient();
            // The server lists the mail it has received as a JSON array at ServerStandIn.Url plus
            // "mail".
            var mail = System.Text.Json.Nodes.JsonNode.Parse(await client.GetStringAsync(ServerStandIn.Url + "mail")).AsArray();
            // The body must hold the reference number and the plain "6.66" amount of this sale,
            // sent to the address typed above.
            Assert.Contains(mail, m => (string)m["to"] == "adjusted@belvilix.test" && ((string)m["body"]).Contains(sale.ReferenceNumber) && ((string)m["body"]).Contains("6.66"));
        }

        /// <summary>
        /// The sale column of the Amex and Discover rows (tests of other collections that sell read the
        /// signed-in key too, with Visa).
        /// </summary>
        private static string AmexAndDiscoverSales(BreakdownByCardViewModel byCard) => string.Join(" ", byCard.CardsType.Zip(byCard.SaleData)
            .Where(r => r.First.ItemType == BindableSummaryBreakdowItemType.CardType && r.First.CardType is CardType.Amex or CardType.Discover).Select(r => r.Second.Text));

        [Fact]
        public async Task ClosingTheCurrentBatchMovesItToTheClosedBatches()
        {
            var app = await SignedIn();
            // The second store: no test of this collection sells there.
            await DIContainer.Instance.Resolve<IAuthenticationService>().TryValidateKey("seedkey_2");
            // The Transaction is kept for its Batch, which the open and closed batch rows are
            // matched against.
            var amex = Sell(5.55, "Batch Screen", "378282246310005");
            Sell(2.25, "Batch Screen", "6011111111111117");
            await Task.Delay(1500); // the stand-in stamps a key's entries a second apart: the last hour up to now must reach the second
            var (batches, page) = Root<BatchListViewModel>();
            Assert.IsType<BatchListPage>(page);
            // The first load shows the tab the user's settings choose.
            Assert.True(await WaitFor(() => !batches.IsRefreshing && !string.IsNullOrEmpty(batches.ClosedBatchRefNum + batches.OpenBatchRefNum)));

            // The open tab is chosen explicitly, since the first load may show either tab.
            batches.SelectOpenBatchesCommand.Execute(null);
            Assert.True(await WaitFor(() => !batches.IsRefreshing && batches.OpenBatches.Any()));
            // Exactly one open batch is expected on this key, holding both sales.
            var open = Assert.Single(batches.OpenBatches).originBatch;
            // Each card column reads as the currency amount in the current culture followed by the
            // number of sales in parentheses, e.g. 5.55 as "$5.55(1)" under en-US.
            Assert.Equal($"{amex.Batch} {5.55:C}(1) {2.25:C}(1)", $"{open.BatchId} {open.Amex.Sale} {open.Discover.Sale}");
            batches.RightIconClick(null, EventArgs.Empty); // the options popup: breakdown by card, close the batch
            // The options popup is an element of the batch list page found by its name, not a
            // modal.
            Assert.True(await WaitFor(() => page.FindByName<View>("optionsPopup").IsVisible));
            batches.OpenSummaryBreakdownByCardCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is SummayrBreakdownByCardPopupPage));
            var byCard = ((SummaryBreakdownByCardViewModel)TopModal(app).BindingContext).BreakdownByCardViewModel;
            Assert.Equal($"{5.55:C}(1) {2.25:C}(1)", AmexAndDiscoverSales(byCard));
            // The breakdown popup is closed by popping the modal, which leaves the batch list on
            // top.
            await DIContainer.Instance.Resolve<INavigationPage>().PopProviderModalAsync();

            batches.OpenCloseCurrentBatchCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is CloseCurrentBatchPage));
            ((CloseCurrentBatchPage)Detail(app).CurrentPage).ViewModel.CloseBatchCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is BatchListPage));
            // Once closed, the open tab has no batches and shows its no-data state.
            Assert.True(await WaitFor(() => !batches.IsRefreshing && !batches.OpenBatches.Any() && batches.NoData));
            batches.SelectClosedBatchesCommand.Execute(null);
            batches.OpenDatePickerCommand.Execute(null);
            // The Today range is selected as a list, like the history date options, so the newly
            // closed batch appears in the closed tab.
            batches.DateOptionSelectedCommand.Execute(batches.DatePickerValues.Where(o => Equals(o.Value, BatchesDateRangeType.Today)).ToList());
            Assert.True(await WaitFor(() => !batches.IsRefreshing && batches.ClosedBatches.Any(b => b.BatchId == amex.Batch)));

            batches.ClosedBatches.Single(b => b.BatchId == amex.Batch).OpenBatchDetails.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is BatchDetailsPopupPage));
            var details = (BatchDetailsViewModel)TopModal(app).BindingContext;
            // The popup shows the batch id with an "ID# " prefix.
            Assert.Equal("ID# " + amex.Batch, details.BatchId);
            Assert.Equal($"{5.55:C}(1) {2.25:C}(1)", AmexAndDiscoverSales(details.BreakdownByCardViewModel));
            // The popup is closed before the search, so the next top modal is the search page.
            details.ClosePopupCommand.Execute(null);

            // A sale after the close lands in a new batch, so the search below runs with a newer
            // batch present.
            Assert.NotEqual(amex.Batch, Sell(3.00, "Batch Screen").Batch);
            batches.RightIconClick_3(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => TopModal(app) is BatchSearchPage));
            var search = (BatchSearchViewModel)TopModal(app).BindingContext;
            // The search text is typed and then picked from the Searches suggestions, which hold
            // an entry whose Text is exactly that string.
            search.CurrentSearch = "999999";
            search.Searches.Single(e => e.Text == "999999").SelectCommand.Execute(null);
            // The wait needs the search page gone and the refresh finished with an empty list.
            Assert.True(await WaitFor(() => !(TopModal(app) is BatchSearchPage) && !batches.IsRefreshing && batches.NoData));
        }

        [Fact]
        public async Task NewCustomerWithACardIsListedFilteredChargedWithTheStoredCardAndDeleted()
        {
            var app = await SignedIn();
            // A unique last name so the filter below counts only this test's two customers.
            var last = "Screen" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var (customers, _) = Root<CustomersViewModel>();
            Assert.True(await WaitFor(() => !customers.IsRefreshing));
            // Ann is saved with a card and Bob without; the expiry is set only when there is a
            // card.
            foreach (var (first, card) in new[] { ("Ann", "4111111111111111"), ("Bob", null) })
            {
                await customers.NavigateToCreateNewCustomer();
                // The create command pushes a NewCustomerPage, whose view model holds the form.
                var created = Assert.IsType<NewCustomerPage>(Detail(app).CurrentPage).ViewModel;
                (created.FirstName, created.LastName, created.CardNumber, created.CardExpiration) = (first, last, card, card == null ? null : "1230");
                created.SaveCommand.Execute(null);
                Assert.True(await WaitFor(() => Detail(app).CurrentPage is CustomersPage));
            }

            customers.BubblesViewModel.Bubbles.Add(new Bubble2<CustomerFilterType>(CustomerFilterType.LastName, "Last name", last, last));
            customers.RefreshCommand.Execute(null);
            // The load-more row is left out of the count, so exactly the two new customers must be
            // listed.
            Assert.True(await WaitFor(() => !customers.IsRefreshing && customers.Customers.Count(c => !c.IsLoadMore) == 2));

            // Bob: general information edited, a card added, its expiry changed, a charge with it in his history.
            customers.Customers.Single(c => c.FullName == "Bob " + last).OpenCustomerGeneralInformationCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is CustomerDetailsPage));
            var details = ((CustomerDetailsPage)Detail(app).CurrentPage).ViewModel;
            // BillCompany and CustomerCustom01 are edited on the general information tab and saved
            // together.
            details.GeneralInformationViewModel.Customer.BillCompany = "Bob Co";
            details.GeneralInformationViewModel.Customer.CustomerCustom01 = "Gate 2";
            details.GeneralInformationViewModel.SaveCommand.Execute(null);
            Assert.True(await WaitFor(() => !details.Loading && details.Customer.BillCompany == "Bob Co"));
            // The custom field is checked through ICustomerService after the save.
            Assert.Equal("Gate 2", (await DIContainer.Instance.Resolve<ICustomerService>().GetCustomerAsync(details.Customer.CustomerId)).Data.CustomerCustom01);

            // RightPageCommand moves the details screen to the payment method tab, which loads its
            // methods.
            details.RightPageCommand.Execute(null);
            var methods = details.PaymentMethodViewModel;
            Assert.True(await WaitFor(() => details.CurrentSection == CustomerDetailsSections.PaymentMethod && !methods.IsLoading));
            await Task.Delay(300); // a user's next tab shift (after the charge) comes after the arrows' 300 ms pause
            // Bob has no card, so the new card row is the only entry, at index 0.
            methods.AddCardCommand.Execute(null);
            ((BindableCardPaymentMethod)methods.PaymentMethods[0]).CardNumber = "5555555555554444";
            methods.SaveCommand.Execute(null);
            // After the save the list holds one method, no longer marked new.
            Assert.True(await WaitFor(() => !methods.IsLoading && methods.PaymentMethods.Count == 1 && !methods.PaymentMethods[0].IsNew));
            var stored = (BindableCardPaymentMethod)methods.PaymentMethods[0];
            stored.OpenDatePickerCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is MonthYearDatePickerPopup));
            var picker = TopModal(app).FindByName<CKExpDatePicker>("datePicker");
            // June 2031 is picked in the month/year picker and confirmed with OnOk.
            picker.SelectDate(new DateTime(2031, 6, 1));
            picker.OnOk(true);
            methods.SaveCommand.Execute(null);
            // The saved list holds a new object in place of the one edited, so the wait watches
            // for the replacement.
            Assert.True(await WaitFor(() => !methods.IsLoading && methods.PaymentMethods.Count == 1 && methods.PaymentMethods[0] != stored));
            // The new expiry reads 06/31 and the card number is masked down to its last four
            // digits.
            Assert.Equal(("06/31", "4444"), (((BindableCardPaymentMethod)methods.PaymentMethods[0]).FormattedExpirationDate, ((BindableCardPaymentMethod)methods.PaymentMethods[0]).MaskedCardNumber));

            // The tabs ignore a shift for 300 ms after one (RightPageCommand above), the shift to the
            // history after the charge too: a charge back sooner leaves the schedules tab named.
            await Task.Delay(300);
            // RightIconClick opens the charge page for this customer.
            details.RightIconClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is CustomerNewTransactionPage));
            var charge = ((CustomerNewTransactionPage)Detail(app).CurrentPage).ViewModel;
            // The charge waits until a payment method is preselected: the only card, just
            // re-dated.
            Assert.True(await WaitFor(() => !charge.IsLoading && charge.SelectedPaymentMethod != null));
            charge.Amount = "7.77";
            charge.ProcessCommand.Execute(null);
            // The charge result shows in a ResultPopupViewModel; the wait lasts until it carries a
            // reference number.
            Assert.True(await WaitFor(() => TopModal(app)?.BindingContext is ResultPopupViewModel result && result.HasReferenceNumber));
            var refNum = ((ResultPopupViewModel)TopModal(app).BindingContext).ReferenceNumber;
            var sale = await DIContainer.Instance.Resolve<ITransactionService>().GetTransactionDetails(double.Parse(refNum));
            // On the server the sale is 7.77, on the card ending 4444, with expiry "0631" from the
            // 06/31 picked above.
            Assert.Equal((7.77, "4444", "0631"), (sale.Data.Amount, sale.Data.MaskedCardNumber.Substring(sale.Data.MaskedCardNumber.Length - 4), sale.Data.ExpirationDate.Value));
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is CustomerDetailsPage));
            var history = details.CustomerTransactionHistoryViewModel;
            // After the charge the details screen comes back on the transaction history tab, which
            // lists this sale.
            Assert.True(await WaitFor(() => details.CurrentSection == CustomerDetailsSections.TransactionHistory && !history.LoadingTransaction && history.Transactions.Any(t => t.IsItem)));
            // Bob's history holds just this one charge, whose reference ends with the one from the
            // result popup.
            Assert.EndsWith(refNum, history.Transactions.Single(t => t.IsItem).ReferenceNumber);

            // The only card: removing it warns first.
            // Back two tabs; the arrows ignore taps for 300 ms after a shift.
            for (var i = 0; i < 50 && details.CurrentSection != CustomerDetailsSections.PaymentMethod; i++)
            {
                // Up to 50 taps 100 ms apart (about 5 s) keep going until the payment method tab
                // is reached, so taps ignored during the pause do no harm.
                details.LeftPageCommand.Execute(null);
                await Task.Delay(100);
            }
            Assert.True(await WaitFor(() => details.CurrentSection == CustomerDetailsSections.PaymentMethod && !methods.IsLoading && methods.PaymentMethods.Count == 1));
            ((BindableCardPaymentMethod)methods.PaymentMethods[0]).EllipsesIconCommand.Execute(null);
            // Deleting Bob's only card opens RemoveOnlyPaymentMethodPopup instead of deleting at
            // once.
            methods.DeleteCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is RemoveOnlyPaymentMethodPopup));
            var warning = (RemoveOnlyPaymentMethodViewModel)TopModal(app).BindingContext;
            // The delete runs from the warning popup, which then shows its result message.
            warning.DeleteMethodCommand.Execute(null);
            Assert.True(await WaitFor(() => warning.ResultMessage == "Payment method is successfully deleted"));
            warning.ClosePopupCommand.Execute(null);
            // After the popup closes the details reload with no payment methods left.
            Assert.True(await WaitFor(() => !details.Loading && !methods.IsLoading && methods.PaymentMethods.Count == 0));
            // LeftTextClick goes back to the customer list, which refreshes and still shows Ann.
            details.LeftTextClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is CustomersPage && !customers.IsRefreshing && customers.Customers.Any(c => c.FullName == "Ann " + last)));

            customers.Customers.Single(c => c.FullName == "Ann " + last).DeleteCustomerCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is DeleteCustomerPopup));
            ((DeleteCustomerViewModel)TopModal(app).BindingContext).DeleteCustomerCommand.Execute(null);
            // After deleting Ann through its popup, only Bob remains under the filter.
            Assert.True(await WaitFor(() => !customers.IsRefreshing && customers.Customers.Count(c => !c.IsLoadMore) == 1));
        }

        /// <summary>
        /// A monthly schedule made on the new recurring schedule screen and a weekly one added on the
        /// customer's schedules tab; their previews list the dates the server counts from start and
        /// interval (13, as the service asks); an amount of 0 blocks the tab's save of every row, a
        /// new amount is saved and the schedule stays active; the weekly one deactivated, found by
        /// the filter page; the edited monthly one deleted.
        /// </summary>
        [Fact]
        public async Task MonthlyAndWeeklySchedulesAreListedPreviewedEditedDeactivatedFilteredAndDeleted()
        {
            var app = await SignedIn();
            var name = "Plan " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The monthly schedule starts in three days and the weekly in two, both after today.
            var (monthlyStart, weeklyStart, weekly) = (DateTime.Today.AddDays(3), DateTime.Today.AddDays(2), name + " weekly");
            var (schedules, _) = Root<RecurringSchedulesViewModel>();
            Assert.True(await WaitFor(() => !schedules.IsRefreshing));

            // The new recurring screen is a NewCustomerPage whose view model also takes schedule
            // fields, so one save makes the customer and the monthly schedule.
            await schedules.NavigateToCreateNewRecurring();
            var created = Assert.IsType<NewCustomerPage>(Detail(app).CurrentPage).ViewModel;
            created.FirstName = "Rae";
            created.LastName = name;
            created.CardNumber = "4111111111111111";
            created.CardExpiration = "1230";
            created.ScheduleName = name;
            created.ScheduleAmount = "9.99";
            created.StartDate = monthlyStart;
            created.SaveCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is RecurringSchedulesPage));
            schedules.RefreshCommand.Execute(null);
            // The list is refreshed by hand so the new schedule is loaded.
            Assert.True(await WaitFor(() => !schedules.IsRefreshing && schedules.Schedules.Any(s => s.ScheduleName == name)));

            schedules.Schedules.First(s => s.ScheduleName == name).OpenScheduleDetails.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage.BindingContext is RecurringScheduleCustomerDetailsViewModel));
            var details = (RecurringScheduleCustomerDetailsViewModel)Detail(app).CurrentPage.BindingContext;
            var tab = details.CustomerRecurringScheduleViewModel;
            // The customer's schedules tab starts with only the monthly schedule.
            Assert.True(await WaitFor(() => !tab.IsLoading && tab.Schedules.Count == 1));
            tab.AddNewScheduleCommand.Execute(null);
            Assert.True(await WaitFor(() => tab.Schedules.Count == 2));
            // The added row goes first, so the existing monthly schedule moves to index 1.
            var (added, monthly) = (tab.Schedules[0], tab.Schedules[1]);
            (added.ScheduleName, added.Amount, added.IntervalType, added.IntervalCount, added.StartDate) = (weekly, "5.00", IntervalType.Week, "2", weeklyStart);
            // 0 is not a valid amount, so the save below must stop with an error on this row.
            monthly.Amount = "0";
            tab.SaveSchedulesCommand.Execute(null);
            Assert.True(await WaitFor(() => !tab.Saving));
            // The error shows on the monthly row.
            Assert.Equal("Amount must be greater than 0", monthly.AmountError);
            var stored = await DIContainer.Instance.Resolve<IRecurringSheduleService>().GetRecurringScheduleListAsync(new RecurringScheduleOptions(filters: new RecurringScheduleFilter { CustomerId = details.Customer.CustomerId }));
            // The server still holds only the monthly schedule: the weekly row was not saved
            // either.
            Assert.Single(stored.Data.Schedules);
            monthly.Amount = "12.50";
            tab.SaveSchedulesCommand.Execute(null);
            // With a valid amount both rows are saved and reloaded, and none is new any longer.
            Assert.True(await WaitFor(() => !tab.Saving && !tab.IsLoading && tab.Schedules.Count == 2 && tab.Schedules.All(s => !s.IsNew)));
            // The edited monthly one shows the amount as typed and stays active.
            Assert.Equal(("12.50", "Active"), (tab.Schedules.Single(s => s.ScheduleName == name).Amount, tab.Schedules.Single(s => s.ScheduleName == name).StatusText));

            // Opens a row's ellipsis menu, runs preview, and returns the dates of the popup titled
            // with that schedule's name.
            async Task<IList<string>> Preview(string scheduleName)
            {
                tab.Schedules.Single(s => s.ScheduleName == scheduleName).EllipsesIconCommand.Execute(null);
                tab.PreviewScheduleCommand.Execute(null);
                Assert.True(await WaitFor(() => TopModal(app)?.BindingContext is PreviewScheduleViewModel p && p.Title == scheduleName));
                return ((PreviewScheduleViewModel)TopModal(app).BindingContext).UpcomingPaymentDates;
            }
            // Builds 13 expected dates as MM/dd/yyyy in the invariant culture; n = 0 is the start
            // date itself.
            IEnumerable<string> Dates(Func<int, DateTime> nth) => Enumerable.Range(0, 13).Select(n => nth(n).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture));
            // Monthly dates use AddMonths, which keeps the day of the month where it exists; a
            // 31st start gives the last day of shorter months.
            Assert.Equal(Dates(n => monthlyStart.AddMonths(n)), await Preview(name));
            // Every 2 weeks: 14 days apart, so n = 3 falls 42 days after the start.
            Assert.Equal(Dates(n => weeklyStart.AddDays(14 * n)), await Preview(weekly));

            tab.Schedules.Single(s => s.ScheduleName == weekly).EllipsesIconCommand.Execute(null);
            tab.DeactivateScheduleCommand.Execute(null);
            // Deactivation reloads the tab and shows the weekly row as Inactive.
            Assert.True(await WaitFor(() => !tab.IsLoading && tab.Schedules.Any(s => s.ScheduleName == weekly && s.StatusText == "Inactive")));
            details.LeftTextClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is RecurringSchedulesPage));

            // RightIconClick opens the schedule filter page.
            schedules.RightIconClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is RecurringScheduleFilterPage));
            var filter = (RecurringScheduleFilterViewModel)Detail(app).CurrentPage.BindingContext;
            var byName = filter.Filters.First(f => f.FilterType == RecurringScheduleFilterType.ScheduleName);
            byName.TemporaryValue = name;
            // The name filter takes its value from TemporaryValue and is applied with
            // ApplyCommand.
            byName.ApplyCommand.Execute(null);
            filter.Filters.First(f => f.FilterType == RecurringScheduleFilterType.Frequency).ShowHideCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is FrequencyPopup));
            var frequency = (FrequencyPopupViewModel)TopModal(app).BindingContext;
            (frequency.SelectedInvariantType, frequency.SelectedInvariantCount) = (frequency.InvariantTypes.First(t => t.InvariantType == IntervalType.Week), "2");
            // The frequency filter is set to every 2 weeks in its popup and confirmed.
            frequency.ButtonClickCommand.Execute(null);
            // LeftIconClick leaves the filter page for the schedules list.
            filter.LeftIconClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is RecurringSchedulesPage));
            schedules.RefreshCommand.Execute(null);
            Assert.True(await WaitFor(() => !schedules.IsRefreshing && schedules.Schedules.Count == 1));
            // One schedule matches: the weekly one, inactive, its frequency shown as "Every 2
            // Weeks".
            Assert.Equal((weekly, false, "Every 2 Weeks"), (schedules.Schedules[0].ScheduleName, schedules.Schedules[0].IsScheduleActive, schedules.Schedules[0].Frequency));

            schedules.ClearFiltersCommand.Execute(null);
            Assert.True(await WaitFor(() => !schedules.IsRefreshing && schedules.Schedules.Any(s => s.ScheduleName == name)));
            var listed = schedules.Schedules.First(s => s.ScheduleName == name);
            // The list total reads 12.5, the amount saved on the tab.
            Assert.Equal(12.5, listed.TotalAmount);
            listed.DeleteScheduleCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is RecurringScheduleDeletePopup));
            ((RecurringScheduleDeleteViewModel)TopModal(app).BindingContext).DeleteRecurringScheduleCommand.Execute(null);
            // Deleting through the popup refreshes the list without the monthly schedule.
            Assert.True(await WaitFor(() => !schedules.IsRefreshing && !schedules.Schedules.Any(s => s.ScheduleName == name)));
        }

        /// <summary>
        /// A monthly schedule the server holds with a rule (on the 15th) and the default payment
        /// method only, its amount edited on the customer's schedules tab: the rule and the flag stay.
        /// </summary>
        [Fact]
        public async Task ScheduleEditedOnTheTabKeepsItsRuleAndDefaultPaymentMethodFlag()
        {
            var app = await SignedIn();
            var name = "Rule " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The customer is made through the service, not a screen.
            var customerId = (await DIContainer.Instance.Resolve<ICustomerService>().CreateCustomerAsync(new Customer { BillFirstName = "Ray", BillLastName = name })).Data.CustomerId;
            var service = DIContainer.Instance.Resolve<IRecurringSheduleService>();
            // The schedule is made through the service with a rule (on day 15) and
            // UseDefaultPaymentMethodOnly true, which the tab's save must keep.
            Assert.True((await service.CreateRecurringSchedule(new RecurringSchedule
            {
                CustomerId = customerId, ScheduleName = name, Amount = 4, IntervalType = IntervalType.Month, IntervalCount = 1, StartDate = DateTime.Today.AddDays(1),
                CalendarCulture = CalendarType.Gregorian, UseDefaultPaymentMethodOnly = true, ScheduleRule = new ScheduleRule { RuleType = RuleType.On, DayOfMonth = 15 }
            })).IsSuccess);
            var (schedules, _) = Root<RecurringSchedulesViewModel>();
            // The list's first load must already show the schedule made above.
            Assert.True(await WaitFor(() => !schedules.IsRefreshing && schedules.Schedules.Any(s => s.ScheduleName == name)));

            schedules.Schedules.First(s => s.ScheduleName == name).OpenScheduleDetails.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage.BindingContext is RecurringScheduleCustomerDetailsViewModel));
            var tab = ((RecurringScheduleCustomerDetailsViewModel)Detail(app).CurrentPage.BindingContext).CustomerRecurringScheduleViewModel;
            Assert.True(await WaitFor(() => !tab.IsLoading && tab.Schedules.Count == 1));
            tab.Schedules[0].Amount = "6.00";
            tab.SaveSchedulesCommand.Execute(null);
            // The wait needs the reloaded tab to show the new amount "6.00".
            Assert.True(await WaitFor(() => !tab.Saving && !tab.IsLoading && tab.Schedules.Count == 1 && tab.Schedules[0].Amount == "6.00"));

            var stored = (await service.GetRecurringScheduleListAsync(new RecurringScheduleOptions(filters: new RecurringScheduleFilter { CustomerId = customerId }))).Data.Schedules.Single();
            // The nullable casts make the expected tuple's types match the null-conditional reads
            // of ScheduleRule.
            Assert.Equal((6.0, true, (RuleType?)RuleType.On, (int?)15), (stored.Amount, stored.UseDefaultPaymentMethodOnly, stored.ScheduleRule?.RuleType, stored.ScheduleRule?.DayOfMonth));
        }

        /// <summary>
        /// A customer changed elsewhere (another device) after the details screen loaded it: the
        /// screen's save sends the revision it loaded, the server refuses it, and the screen shows
        /// the server's error, not a successful update.
        /// </summary>
        [Fact]
        public async Task CustomerChangedElsewhereIsNotShownAsUpdatedByAStaleSave()
        {
            var app = await SignedIn();
            var last = "Stale" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var service = DIContainer.Instance.Resolve<ICustomerService>();
            // The customer is made through the service with a unique last name so the list row can
            // be found.
            var customerId = (await service.CreateCustomerAsync(new Customer { BillFirstName = "Sam", BillLastName = last })).Data.CustomerId;
            var (customers, _) = Root<CustomersViewModel>();
            Assert.True(await WaitFor(() => !customers.IsRefreshing && customers.Customers.Any(c => c.FullName == "Sam " + last)));
            customers.Customers.Single(c => c.FullName == "Sam " + last).OpenCustomerGeneralInformationCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is CustomerDetailsPage));
            var details = ((CustomerDetailsPage)Detail(app).CurrentPage).ViewModel;
            // The wait needs the loaded customer, so the screen holds the revision from before the
            // change below.
            Assert.True(await WaitFor(() => !details.Loading && details.Customer?.CustomerId == customerId));

            var elsewhere = (await service.GetCustomerAsync(customerId)).Data;
            // The change made elsewhere goes through the service with the current revision and a
            // different company, which leaves the screen's revision out of date.
            Assert.True((await service.UpdateCustomerAsync(new Customer { CustomerId = customerId, Revision = elsewhere.Revision, BillFirstName = "Sam", BillLastName = last, BillCompany = "Other Co" })).IsSuccess);
            details.GeneralInformationViewModel.Customer.BillCompany = "Stale Co";
            details.GeneralInformationViewModel.SaveCommand.Execute(null);
            // Either popup kind is accepted; the message below is read from its MessageLbl.
            Assert.True(await WaitFor(() => TopModal(app) is CKPopup || TopModal(app)?.BindingContext is ResultPopupViewModel));
            // The server's refusal names the revision.
            Assert.StartsWith("Invalid: Revision", TopModal(app).FindByName<Label>("MessageLbl")?.Text);
            // The server keeps the company from the change made elsewhere, not the screen's "Stale
            // Co".
            Assert.Equal("Other Co", (await service.GetCustomerAsync(customerId)).Data.BillCompany);
        }
    }
}
