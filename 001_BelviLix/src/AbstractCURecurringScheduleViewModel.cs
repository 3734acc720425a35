/*
 * Backs the page for creating or editing a customer's recurring payment schedule. Form fields are
 * notifying properties, pop-up pick lists write the chosen entry back into the model, and the
 * start date, the earliest allowed end date and start-date editability are kept in step with the
 * chosen interval and calendar. Changing the interval type or calendar type recomputes the start
 * date, and setting the start date moves the earliest allowed end date. Saving checks that the
 * merchant has schedules enabled and that a connection exists, then loads settings and the
 * principal into protected fields. It then checks validation, hands off to the subclass's
 * HandleSaveRecurringSchedule and navigates back.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Windows.Input;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix
{
    public abstract partial class AbstractCURecurringScheduleViewModel : BaseViewModel
    {
        /// <summary>
        /// Chosen by each subclass; it switches the page title between the new and editing wording.
        /// </summary>
        public abstract bool IsNew { get; }

        /// <summary>
        /// Stores the services and customer, starts loading payment descriptors and runs the date
        /// computation once, which does nothing until an interval type is set. TotalAmountViewModel
        /// is assigned last, so any code run synchronously by the two calls before it still sees it
        /// as null.
        /// </summary>
        public AbstractCURecurringScheduleViewModel(IDataLoadMediator dataLoadMediator, ISettingLoaderService settingLoaderService, IPrincipalService principalService,
                                            IPaymentMethodService paymentMethodService, IRecurringSheduleService recurringSheduleService, CURecurringScheduleTotalViewModel totalAmountViewModel,
                                            Customer customer) : base()
        {
            this.dataLoadMediator = dataLoadMediator;
            this.settingLoaderService = settingLoaderService;
            this.principalService = principalService;
            this.paymentMethodService = paymentMethodService;
            this.recurringSheduleService = recurringSheduleService;
            this.customer = customer;

            
            // The result is discarded, so the constructor does not wait for loading to finish.
            _ = LoadPaymentDescriptors();
            SetDatesOnCalendarChanged();

            TotalAmountViewModel = totalAmountViewModel;
        }

        public override string LeftIcon { get => Images.ArrowLeft; }

        public override EventHandler LeftIconClick => BackClick_Handler;

        /// <summary>
        /// Only an explicit true answer navigates back; any other answer keeps the user on the page
        /// with the entered data intact.
        /// </summary>
        private async void BackClick_Handler(object sender, EventArgs e)
        {
            var answer = await dataLoadMediator.PageService.DisplayAlert(GetString("Leave Page?"),
                                                    GetString("Information you have entered will be lost."),
                                                    GetString("Yes, Leave"),
                                                    GetString("No, Stay"));

            if (answer != true) return;

            await dataLoadMediator.GoBackAsync();
        }

        private readonly IDataLoadMediator dataLoadMediator;
        private readonly ISettingLoaderService settingLoaderService;
        private readonly IPrincipalService principalService;
        private readonly IPaymentMethodService paymentMethodService;
        /// <summary>
        /// Protected so subclasses can use the schedule service and the customer in their save
        /// logic.
        /// </summary>
        protected readonly IRecurringSheduleService recurringSheduleService;
        protected readonly Customer customer;
        /// <summary>
        /// These three are filled by the save command just before HandleSaveRecurringSchedule runs,
        /// so a subclass can rely on them inside that call.
        /// </summary>
        protected GalnelorRecurringSchedulesRecordData recurringSettings;
        protected GalnelorUserSettingRecordData userSettings;
        protected Principal principal;

        private bool _loading;
        /// <summary>
        /// Setting this only stores the flag; no change notification is raised.
        /// </summary>
        public bool Loading { set => _loading = value; }

        public string PageTitle => IsNew ? GetString("New Recurring Schedule") : GetString("Editing Recurring Schedule");

        public string CustomerID => customer.CustomerId;

        private BadgeStatus _activeStatus;
        public BadgeStatus ActiveStatus
        {
            set
            {
                _activeStatus = value;
                OnPropertyChange();
            }
        }
        /// <summary>
        /// True when the status equals either StartedStatus or EndedStatus; any other status,
        /// including the default value, gives false.
        /// </summary>
        public bool IsScheduleActive => new[] { StartedStatus, EndedStatus }.Contains(_activeStatus);


        private string _activeStatusText;
        public string ActiveStatusText
        {
            set
            {
                _activeStatusText = value;
                OnPropertyChange();
            }
        }

        private string _scheduleName;
        public string ScheduleName
        {
            set
            {
                _scheduleName = value;
                OnPropertyChange();
            }
        }

        private string _description;
        public string Description
        {
            set
            {
                _description = value;
                OnPropertyChange();
            }
        }

        /// <summary>
        /// Assigned once in the constructor and never replaced.
        /// </summary>
        public CURecurringScheduleTotalViewModel TotalAmountViewModel { get; }

        private string _amountErrorText;
        public string AmountErrorText
        {
            set
            {
                _amountErrorText = value;
                OnPropertyChange();
            }
        }


        private PaymentMethod _selectedPaymentMetod;
        public PaymentMethod SelectedPaymentMetod
        {
            set
            {
                _selectedPaymentMetod = value;
                OnPropertyChange();
            }
        }
        /// <summary>
        /// Looks up the display text for the selected method. When the method has no entry,
        /// FirstOrDefault yields a default pair and the result is null. The dictionary must already
        /// be loaded.
        /// </summary>
        public string SelectedPaymentMethodStringValue
            => _customerPaymentMethods.FirstOrDefault(kv => kv.Key == _selectedPaymentMetod).Value;

        /// <summary>
        /// Null for every method other than CARD_ON_FILE.
        /// </summary>
        public CardType? SelectedPaymentMethodCardType
            => _selectedPaymentMetod == PaymentMethod.CARD_ON_FILE
                ? customer.Cards.Find(c => c.Last4 == _selectedPaymentMetod.ToString())?.CardType
                : null;

        private Dictionary<PaymentMethod, string> _customerPaymentMethods;
        private Dictionary<PaymentMethod, string> CustomerPaymentMethods
        {
            set
            {
                _customerPaymentMethods = value;
                // The display text of the selected method is read from this dictionary, so its
                // change is raised along with this property's own.
                OnPropertyChange(nameof(SelectedPaymentMethodStringValue));
                OnPropertyChange();
            }
        }
        private string _invoice;
        public string Invoice
        {
            set
            {
                _invoice = value;
                OnPropertyChange();
            }
        }

        private string _intervalCount;
        public string IntervalCount
        {
            set
            {
                _intervalCount = value;
                OnPropertyChange();
            }
        }

        private string _intervalCountErrorText;
        public string IntervalCountErrorText
        {
            set
            {
                _intervalCountErrorText = value;
                OnPropertyChange();
            }
        }

        private IntervalTypeItem _selectedIntervalType;
        public IntervalTypeItem SelectedIntervalType
        {
            set
            {
                _selectedIntervalType = value;
                OnPropertyChange();
                // A new interval type moves the start date to the next eligible day for that
                // interval, which in turn resets MinEndDate and editability.
                SetDatesOnCalendarChanged();
            }
        }

        /// <summary>
        /// Matches by ValueSent rather than by instance, so an equal item created elsewhere still
        /// finds its label; an interval type must be selected.
        /// </summary>
        public string SelectedIntervalTypeDisplayValue
            => _intervalTypeValues.FirstOrDefault(kv => kv.Key.ValueSent == _selectedIntervalType.ValueSent).Value;

        /// <summary>
        /// Null-safe: with no interval type selected this is false.
        /// </summary>
        public bool IsSelectedIntervalTypeAMonth
            => _selectedIntervalType?.ValueSent == (int)SharedResources.INTERVAL_TYPE.Month;

        private Dictionary<IntervalTypeItem, string> _intervalTypeValues;
        public Dictionary<IntervalTypeItem, string> IntervalTypeValues => _intervalTypeValues;

        private bool _shouldRunAtSpecificDay;
        public bool ShouldRunAtSpecificDay
        {
            set
            {
                _shouldRunAtSpecificDay = value;
                OnPropertyChange();
            }
        }

        private bool _shouldSkipSabbathAndHolidays;
        public bool ShouldSkipSabbathAndHolidays
        {
            set
            {
                _shouldSkipSabbathAndHolidays = value;
                OnPropertyChange();
            }
        }

        private bool _isSkipSabbathAndHolidaysVisible;
        public bool IsSkipSabbathAndHolidaysVisible
        {
            set
            {
                _isSkipSabbathAndHolidaysVisible = value;
                OnPropertyChange();
            }
        }

        private CalendarType _selectedCalendarType;
        public CalendarType SelectedCalendarType
        {
            set
            {
                _selectedCalendarType = value;
                OnPropertyChange();
                // Changing the calendar recomputes the start date the same way a change of
                // interval type does.
                SetDatesOnCalendarChanged();
            }
        }

        public string SelectedCalendarTypeDisplayValue
         => _calendarTypeValues.FirstOrDefault(kv => kv.Key == _selectedCalendarType).Value;

        private Dictionary<CalendarType, string> _calendarTypeValues;
        public Dictionary<CalendarType, string> CalendarTypeValues => _calendarTypeValues;

        public DateTime? MinStartDate { get; }

        private DateTime _startDate;
        public DateTime StartDate
        {
            set
            {
                _startDate = value;
                // The end must fall at least one day after the start: a start on day N gives a
                // minimum end on day N+1. EndDate itself is not adjusted here, so an existing end
                // date may lie before the new minimum.
                MinEndDate = _startDate.AddDays(1);

                OnPropertyChange();
                OnPropertyChange(nameof(StartDateDisplay));
                OnPropertyChange(nameof(StartDate));
            }
        }
        public string StartDateDisplay => _startDate.ToDateTimeString();

        private bool _isStartDateEditable;
        public bool IsStartDateEditable
        {
            set
            {
                _isStartDateEditable = value;
                OnPropertyChange();
            }
        }

        private string _startDateErrorText;
        public string StartDateErrorText
        {
            set
            {
                _startDateErrorText = value;
                OnPropertyChange();
            }
        }

        private DateTime _minEndDate;
        public DateTime MinEndDate
        {
            set
            {
                _minEndDate = value;
                OnPropertyChange();
            }
        }

        private DateTime _endDate;
        public DateTime EndDate
        {
            set
            {
                _endDate = value;
                OnPropertyChange();
                OnPropertyChange(nameof(EndDateDisplay));
            }
        }
        public string EndDateDisplay => _endDate.ToDateTimeString();

        private string _endDateErrorText;
        public string EndDateErrorText
        {
            set
            {
                _endDateErrorText = value;
                OnPropertyChange();
            }
        }


        private RecurringScheduleEndType _selectedEndType;
        public RecurringScheduleEndType SelectedEndType
        {
            set
            {
                _selectedEndType = value;
                OnPropertyChange();
            }
        }

        private Dictionary<RecurringScheduleEndType, string> _recurringScheduleEndTypeValues;

        public Dictionary<RecurringScheduleEndType, string> RecurringScheduleEndTypeValues
            => _recurringScheduleEndTypeValues;

        /// <summary>
        /// Uses the indexer, so unlike the other display values it throws KeyNotFoundException when
        /// the selected end type has no entry, instead of returning null.
        /// </summary>
        public string SelectedEndTypeDisplayValue => RecurringScheduleEndTypeValues[_selectedEndType];

        public bool IsSelectedEndTypeAEndDate => _selectedEndType == RecurringScheduleEndType.Date;

        public bool IsSelectedEndTypeANumberOfPayment => _selectedEndType == RecurringScheduleEndType.NumberOfPayments;

        private string _numberOfPayment;
        public string NumberOfPayments
        {
            set
            {
                _numberOfPayment = value;
                OnPropertyChange();
            }
        }

        private string _numberOfPaymentErrorText;
        public string NumberOfPaymentErrorText
        {
            set
            {
                _numberOfPaymentErrorText = value;
                OnPropertyChange();
            }
        }

        private bool _shouldSendReceipt;
        public bool ShouldSendReceipt
        {
            set
            {
                _shouldSendReceipt = value;
                OnPropertyChange();
            }
        }

        private string _email;
        public string Email
        {
            set
            {
                _email = value;
                OnPropertyChange();
            }
        }

        private bool _shouldUseDefaultCardOnly;
        public bool ShouldUseDefaultCardOnly
        {
            set
            {
                _shouldUseDefaultCardOnly = value;
                OnPropertyChange();
            }
        }

        private bool _allowInitialTransactionToDecline;

        public bool AllowInitialTransactionToDecline
        {
            set
            {
                _allowInitialTransactionToDecline = value;
                OnPropertyChange();
            }
        }

        private string _failedTransactionRetryTimes;

        public string FailedTransactionRetryTimes
        {
            set
            {
                // Empty and non-numeric input is ignored and the previous value kept, so this
                // field cannot be cleared. Accepted input is stored in normalized form: "007"
                // becomes "7". Values outside int range fail TryParse and are ignored as well.
                if (string.IsNullOrEmpty(value)) return;

                if (!int.TryParse(value, out int result)) return;

                _failedTransactionRetryTimes = result.ToString();
                OnPropertyChange();
            }
        }

        /// <summary>
        /// Shown when the stored retry count is 10 or more: "9" hides the warning, "10" shows it.
        /// </summary>
        public bool IsFailedTransactionRetryTimesWarningVisible => NumberUtility.ParseNullableInt(_failedTransactionRetryTimes) >= 10;

        private string _numberOfDaysBetweenRetries;
        public string NumberOfDaysBetweenRetries
        {
            set
            {
                // Unlike the retry count, empty or null input clears this field; any other input
                // follows the same parse-and-normalize rule.
                if (string.IsNullOrEmpty(value))
                {
                    _numberOfDaysBetweenRetries = value;
                    OnPropertyChange();
                    return;
                }

                if (!int.TryParse(value, out int result)) return;

                _numberOfDaysBetweenRetries = result.ToString();
                OnPropertyChange();
            }
        }

        private AfterMaxRetriesActionType _selectedAfterMaxRetriesActionType;
        public AfterMaxRetriesActionType SelectedAfterMaxRetriesActionType
        {
            set
            {
                _selectedAfterMaxRetriesActionType = value;
                OnPropertyChange();
            }
        }
        public string SelectedAfterMaxRetriesActionTypeDisplayValue => _afterMaxRetriesActionTypeValues.FirstOrDefault(kv => kv.Key == _selectedAfterMaxRetriesActionType).Value;
        /// <summary>
        /// Non-empty only while CancelSchedule is selected; otherwise an empty string.
        /// </summary>
        public string DisplayAfterMaxRetriesActionTypeTooltipMessage
           => _selectedAfterMaxRetriesActionType == AfterMaxRetriesActionType.CancelSchedule
                ? GetString("Since the After max retries is set to Cancel Schedule, only the number of retries can be edited during editing, other values will lost when user click Save.  To modify other values, please duplicate Recurring Schedule to a new one.")
                : "";

        private Dictionary<AfterMaxRetriesActionType, string> _afterMaxRetriesActionTypeValues;
        public Dictionary<AfterMaxRetriesActionType, string> AfterMaxRetriesActionTypeValues => _afterMaxRetriesActionTypeValues;

        private string _custom02;
        public string Custom02
        {
            set
            {
                _custom02 = value;
                OnPropertyChange();
            }
        }

        private string _custom03;
        public string Custom03
        {
            set
            {
                _custom03 = value;
                OnPropertyChange();
            }
        }

        public string AmountValidationName => nameof(details.Amount);
        /// <summary>
        /// A new dictionary is built on each access, and the lambdas run only when a caller invokes
        /// them. Collection-initializer entries go through Add, so the five names must be distinct
        /// and non-null. A null SelectedIntervalTypeItem yields a null key, and the build throws.
        /// </summary>
        public Dictionary<string, Func<ValidControl>> ValidationState =>
            new()
            {
                {AmountValidationName,()=>details.ValidationStateFor(AmountValidationName) },
                {SelectedIntervalTypeItem?.ValidationName,()=>SelectedIntervalTypeItem?.ValidationStateFor(SelectedIntervalTypeItem.ValidationName)},
                {StartDateValidationName ,()=>details.ValidationStateFor(StartDateValidationName)},
                {EndDateValidationName,()=>details.ValidationStateFor(EndDateValidationName)},
                {NumberOfPaymentValidationName,()=>details.ValidationStateFor(NumberOfPaymentValidationName) }
            };

        private Command _openPaymentMethodsOptionsPageCommand;
        /// <summary>
        /// Each command is created once and cached through ??=. The pick list shows display
        /// strings, and the chosen string is mapped back to its key by value, so the strings need
        /// to be unique. Duplicates resolve to the first match, and an unmatched string gives the
        /// key type's default.
        /// </summary>
        public Command OpenPaymentMethodsOptionsPageCommand => _openPaymentMethodsOptionsPageCommand ??= new Command(async () =>
        {
            var desiredDestinationPage = new PopUpListPage(GetString("Payment Methods"), _customerPaymentMethods.Values.ToList());
            await dataLoadMediator.NavigateToAsync(desiredDestinationPage);

            // The selection callback is registered after navigation completes. It sets the method
            // and pops the list page without awaiting that navigation.
            desiredDestinationPage.OnSelect(result =>
            {
                SelectedPaymentMetod = _customerPaymentMethods.FirstOrDefault(kvp => kvp.Value == result).Key;
                ChangeTotalAmountBasedOnPaymentMethod();
                _ = dataLoadMediator.GoBackAsync();
            });
        });

        private Command _openIntervalTypeOptionsPageCommand;
        public Command OpenIntervalTypeOptionsPageCommand => _openIntervalTypeOptionsPageCommand ??= new Command(async () =>
        {
            // Sorted by ValueSent so the list appears in that order; the same sorted list is used
            // to map the choice back to its item.
            var values = _intervalTypeValues.OrderBy(kv => kv.Key.ValueSent).ToList();
            var desiredDestinationPage = new PopUpListPage(GetString("Interval Types"),
                                                            values.Select(itv => itv.Value).ToList());

            await dataLoadMediator.NavigateToAsync(desiredDestinationPage);

            desiredDestinationPage.OnSelect(result =>
            {
                SelectedIntervalType = values.FirstOrDefault(kvp => kvp.Value == result).Key;
                _ = dataLoadMediator.GoBackAsync();
            });
        });

        private Command _openCalendarTypeOptionsPageCommand;
        public Command OpenCalendarTypeOptionsPageCommand => _openCalendarTypeOptionsPageCommand ??= new Command(async () =>
        {
            // The list order here follows the dictionary's enumeration order, with no sorting.
            var desiredDestinationPage = new PopUpListPage(GetString("Calendar Type"), _calendarTypeValues.Select(ctv => ctv.Value).ToList());
            await dataLoadMediator.NavigateToAsync(desiredDestinationPage);

            desiredDestinationPage.OnSelect(result =>
            {
                SelectedCalendarType = _calendarTypeValues.FirstOrDefault(ctv => ctv.Value == result).Key;
                _ = dataLoadMediator.GoBackAsync();
            });
        });

        private Command _openRecurringScheduleEndTypeOptionsPageCommand;
        public Command OpenRecurringScheduleEndTypeOptionsPageCommand => _openRecurringScheduleEndTypeOptionsPageCommand ??= new Command(async () =>
        {
            var desiredDestinationPage = new PopUpListPage(GetString("Calendar Type"),
                                                            _recurringScheduleEndTypeValues.Select(rsetv => rsetv.Value).ToList());

            await dataLoadMediator.NavigateToAsync(desiredDestinationPage);

            desiredDestinationPage.OnSelect(result =>
            {
                SelectedEndType = _recurringScheduleEndTypeValues.FirstOrDefault(kv => kv.Value == result).Key;
                _ = dataLoadMediator.GoBackAsync();
            });
        });

        private Command _openAfterMaxRetriesActionTypeOptionsPageCommand;
        public Command OpenAfterMaxRetriesActionTypeOptionsPageCommand => _openAfterMaxRetriesActionTypeOptionsPageCommand ??= new Command(async () =>
        {
            // CancelSchedule is excluded in both branches, so it can be kept as the current value
            // but never picked. When it is current, SuspendPerSchedule, NotifyCustomerAndFail and
            // MarkScheduleInGoodStanding are removed from the choices as well.
            if (_selectedAfterMaxRetriesActionType == AfterMaxRetriesActionType.CancelSchedule)
            {
                var values = _afterMaxRetriesActionTypeValues
                                .Where(kv => kv.Key != AfterMaxRetriesActionType.CancelSchedule
                                             && kv.Key != AfterMaxRetriesActionType.SuspendPerSchedule
                                             && kv.Key != AfterMaxRetriesActionType.NotifyCustomerAndFail
                                             && kv.Key != BelviLix.Domain.Models.AfterMaxRetriesActionType.MarkScheduleInGoodStanding).ToList();

                var desiredDestinationPage = new PopUpListPage(GetString("Actions After Max Retries"), values.Select(amrav => amrav.Value).ToList());

                await dataLoadMediator.NavigateToAsync(desiredDestinationPage);

                desiredDestinationPage.OnSelect(result =>
                {
                    // The choice is mapped back within the reduced list, so only offered actions
                    // can result.
                    SelectedAfterMaxRetriesActionType = values.FirstOrDefault(kv => kv.Value == result).Key;
                    _ = dataLoadMediator.GoBackAsync();
                });
            }
            else 
            {
                var values = _afterMaxRetriesActionTypeValues.Where(kv => kv.Key != AfterMaxRetriesActionType.CancelSchedule).ToList();

                var desiredDestinationPage = new PopUpListPage(GetString("Actions After Max Retries"),
                                                              values.Select(amrav => amrav.Value).ToList());

                await dataLoadMediator.NavigateToAsync(desiredDestinationPage);

                desiredDestinationPage.OnSelect(result =>
                {
                    SelectedAfterMaxRetriesActionType = values.FirstOrDefault(kv => kv.Value == result).Key;
                    _ = dataLoadMediator.GoBackAsync();
                });
            }

        });

        private Command _saveRecurringScheduleCommand;
        public Command SaveRecurringScheduleCommand => _saveRecurringScheduleCommand ??= new Command(async () =>
        {
            try
            {
                // This check runs before Busy is set; its early return still passes through
                // finally, which clears Busy.
                if (await recurringSheduleService.IsEnabled() == false)
                {
                    await dataLoadMediator.PageService.DisplayAlert(GetString("Create Schedule"), GetString("This merchant does not support recurring schedule."), GetString("OK"));
                    return;
                }

                // When CheckConnection reports false, the save stops before any settings are
                // loaded.
                if (await CheckConnection() == false) return;
                Busy = true;

                // These three loads must finish before HandleSaveRecurringSchedule, which reads
                // them from the protected fields. The customer filter uses the id parsed from the
                // CustomerID string.
                recurringSettings = await settingLoaderService.LoadGalnelorRecurringSchedulesSettingAsync(new Core.Galnelor.GalnelorFilter() { CustomerId = NumberUtility.ParseNullOrInt(CustomerID) });
                userSettings = await settingLoaderService.LoadGalnelorUserSettingAsync();
                principal = await principalService.GetPrincipalAsync();


                // Pairs each validation message with every member it names and that member's
                // current validation state. Only pairs whose state is ValidControl.Valid are kept;
                // any kept pair stops the save before the subclass is called, and the member names
                // are written only to the debug output.
                var errors = details
                    .GetValidationResults()
                    .SelectMany(v => v.MemberNames.Select(m => (v.ErrorMessage, m, details.ValidationStateFor(m))))
                    .Where(e => e.Item3 == ValidControl.Valid)
                    .ToList();

                if (errors.Count > 0)
                {
                    Debug.WriteLine(string.Join(", ", errors.Select(e => e.m)));
                    return;
                }

                // Navigates back only after the subclass save finishes without throwing. An
                // exception skips the navigation and goes to HandleErrorAsync.
                await HandleSaveRecurringSchedule();
                await dataLoadMediator.GoBackAsync();
            }
            catch (Exception e)
            {
                await dataLoadMediator.HandleErrorAsync(e, null);
            }
            finally
            {
                // Runs on every path, including the early returns, so the busy flag is always
                // cleared.
                Busy = false;
            }
        });

        /// <summary>
        /// Implemented by subclasses to store the schedule. It is called only after the settings,
        /// user settings and principal are loaded and the validation step found no error.
        /// </summary>
        protected abstract Task HandleSaveRecurringSchedule();

        private void ChangeTotalAmountBasedOnPaymentMethod()
        {
        }

        /// <summary>
        /// The base date is MinStartDate's date or, when that is null, today's date.
        /// GetNextEligibleDays supplies how many days to add for the selected interval. Setting
        /// StartDate also moves MinEndDate.
        /// </summary>
        private void SetDatesOnCalendarChanged()
        {
            if (_selectedIntervalType == null) return;

            DateTime minDate = MinStartDate?.Date ?? DateTime.Now.Date;

            StartDate = minDate.AddDays(minDate.GetNextEligibleDays(_selectedIntervalType.ValueSent, IsSelectedIntervalTypeAMonth));

            // Editable only while the start is less than 15 days away: a start 14 days from today
            // is editable, one 15 days away is not.
            IsStartDateEditable = _startDate.Date < DateTime.Now.AddDays(15).Date;
        }
    }
}
