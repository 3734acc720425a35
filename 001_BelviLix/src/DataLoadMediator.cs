/*
 * Reloads transactions, customers, recurring schedules or user permissions when their service
 * signals a change, but only if the matching page is on screen. setForDataLoad records types
 * already handled, and HandleSet skips any type that is in it. All four types start in the set, so
 * change events load nothing until RemoveFromSet or ClearSet takes a type out. ClearSet empties
 * the set and loads the data for the current page.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Services;

namespace BelviLix;

public class DataLoadMediator : IDataLoadMediator
{
    /// <summary>
    /// Types in this set are skipped by HandleSet; removing a type allows one more load.
    /// </summary>
    HashSet<DataLoadMediatorType> setForDataLoad = new HashSet<DataLoadMediatorType>()
    {
        DataLoadMediatorType.TransactionList,
        DataLoadMediatorType.Customers,
        DataLoadMediatorType.Recurrings,
        DataLoadMediatorType.UserPermissions,
    };

    ILogger logger;
    ITransactionService transactionService;
    ICustomerService customerService;
    IRecurringSheduleService recurringSheduleService;
    DBADropdownViewModel DBADropdownViewModel;
    IUserPermissionService userPermissionService;
    public DataLoadMediator(
        ILogger logger,
        ITransactionService transactionService,
        ICustomerService customerService,
        IRecurringSheduleService recurringSheduleService,
        DBADropdownViewModel dBADropdownViewModel,
        IUserPermissionService userPermissionService
        )
    {
        this.logger = logger;
        this.transactionService = transactionService;
        this.customerService = customerService;
        this.recurringSheduleService = recurringSheduleService;
        this.DBADropdownViewModel = dBADropdownViewModel;
        this.userPermissionService = userPermissionService;

        this.transactionService.OnTransactionCreated += TransactionService_OnTransactionCreated;
        this.customerService.OnCustomersChanged += CustomerService_OnCustomersChanged;
        this.recurringSheduleService.OnRecurringsChanged += RecurringSheduleService_OnRecurringsChanged;
        this.userPermissionService.OnUserPermissionChanged += UserPermissionService_OnUserPermissionChanged;
    }
    bool IsTransactionsSearch => App.Current.GetCurrentPage() is TransactionsPage;
    bool IsCustomerSearch => App.Current.GetCurrentPage() is CustomerPage;
    bool IsRecurringsSearch => App.Current.GetCurrentPage() is RecurringPage;
    /// <summary>
    /// Any page other than the three list pages counts as a user-permission page.
    /// </summary>
    bool IsUserSearch => !IsTransactionsSearch && !IsCustomerSearch && !IsRecurringsSearch;

    void UserPermissionService_OnUserPermissionChanged()
    {
        HandleSet(DataLoadMediatorType.UserPermissions);
    }

    void RecurringSheduleService_OnRecurringsChanged()
    {
        HandleSet(DataLoadMediatorType.Recurrings);
    }

    void CustomerService_OnCustomersChanged()
    {
        HandleSet(DataLoadMediatorType.Customers);
    }

    void TransactionService_OnTransactionCreated()
    {
        HandleSet(DataLoadMediatorType.TransactionList);
    }

    public void RemoveFromSet(DataLoadMediatorType type)
    {
        setForDataLoad.Remove(type);
    }

    public void ClearSet()
    {
        setForDataLoad.Clear();
        // Picks the type for the current page; for example, on CustomerPage only customers are
        // reloaded.
        var dataLoadMediatorType = IsTransactionsSearch ? DataLoadMediatorType.TransactionList : IsCustomerSearch ? DataLoadMediatorType.Customers : IsRecurringsSearch ? DataLoadMediatorType.Recurrings : DataLoadMediatorType.UserPermissions;
        HandleSet(dataLoadMediatorType);
    }

    private async void HandleSet(DataLoadMediatorType type)
    {
        try
        {
            if (this.setForDataLoad.Contains(type))
                return;

            // The type is marked before loading, so repeated events cannot start overlapping
            // loads, and it stays marked even if the page check below skips the load.
            this.setForDataLoad.Add(type);

            // When no DBA is selected yet, it waits two seconds once, then falls back to the
            // default DBA name.
            if (DBADropdownViewModel.SelectedDBA is null)
                await Task.Delay(2000);

            var dba = DBADropdownViewModel.SelectedDBA?.Dba ?? DomainConstants.DefaultDBAName;

            switch (type)
            {
                case DataLoadMediatorType.TransactionList:
                    if (IsTransactionsSearch)
                        await transactionService.LoadTransactions(dba);
                    break;

                case DataLoadMediatorType.Customers:
                    if (IsCustomerSearch)
                        await customerService.LoadCustomers(dba);
                    break;

                case DataLoadMediatorType.Recurrings:
                    if (IsRecurringsSearch)
                        await recurringSheduleService.LoadRecurringSchedules(dba);
                    break;

                case DataLoadMediatorType.UserPermissions:
                    if (IsUserSearch)
                        await userPermissionService.GetUserPermissionsAsync();
                    break;

                default:
                    break;
            }

        }
        catch (Exception ex)
        {
            // HandleSet is async void, so exceptions are caught and logged here instead of
            // reaching the caller.
            logger.Error($"CRITICAL EXCEPTION: DataLoadMediator, {type}; {ex} ({ex.Message})");
            return;
        }
    }

}
