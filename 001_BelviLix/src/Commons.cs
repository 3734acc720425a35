/*
 * Shared delegates, enums and interfaces for the app. Two enums are bit flags that callers combine
 * and test: NavBarElement selects navigation bar items, and TapToPhoneState collects independent
 * tap-to-phone readiness conditions. The interfaces define contracts for module navigation with
 * per-module Autofac scopes, permission checks, data-load gating by DataLoadMediatorType,
 * deep-link callbacks, keyboard next/previous focus movement and validation events.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix;

/// <summary>
/// Async counterparts of Action: each returns a Task so callers can await the work, and
/// ActionAsync&lt;T&gt; takes one argument.
/// </summary>
public delegate Task ActionAsync();
public delegate Task ActionAsync<T>(T item);
public delegate Task RefreshDelegateAsync();

public enum ToolbarType
{
    Default
}

/// <summary>
/// Values are distinct powers of two so several items fit in one value; None (0) means no item.
/// </summary>
[Flags]
public enum NavBarElement
{
    None = 0,
    DBAAvatar = 1,
    LeftItem = 2,
    RightItem = 4,
    RightItem2 = 8,
    RightItem3 = 16,
    /// <summary>
    /// Combines bits 2, 4, 8 and 16, giving 30.
    /// </summary>
    LeftAndRightItems = LeftItem | RightItem | RightItem2 | RightItem3,
    /// <summary>
    /// Adds DBAAvatar (1) to 30, giving 31, which covers every defined item.
    /// </summary>
    AllNavItems = DBAAvatar | LeftAndRightItems,
}

public enum ModuleTag
{
    Customers,
    Dashboard,
    TransactionHistory,
    Batch,
    RecurringSchedule,
    PaymentRequest,
    Settings,
    NewCustomer,
    NewTransaction,
    NewRecurringSchedule,
    Login,
    DeepLink,
    DeepLinkLogo,
    DeepLinkError,
}
public enum BadgeStatus
{
    Unknown,
    Approved,
    Error,
    Neutral
}

public enum CKPointerPosition
{
    Above,
    Below,
    Left,
    Right
}

public enum DataLoadMediatorType
{
    None,
    TransactionHistory,
    Batches,
    BatchesSettings,
    Customers,
    RecurringSchedules,
    Dashboard,
    SendPaymentRequest,
    TransactionHistoryDetails,
    NewRecurringSchedule,
}

public enum CheckerType
{
    CheckboxButton,
    RadioButton,
    Date
}

/// <summary>
/// Each condition is its own bit, so a state with the feature enabled and the app installed is 1 |
/// 4 = 5.
/// </summary>
[Flags]
public enum TapToPhoneState
{
    None = 0,
    TapToPhoneFeatureEnabled = 1,
    CanUseTapToPhone = 2,
    TapToPhoneInstalled = 4,
    PlatformCanSupportTapToPhone = 8,
    DeviceHasNFC = 16,
    NFCEnabled = 32,
    DeveloperOptionsDisabled = 64,
}

public enum TransactionDetailItemType
{
    Default,
    Amount,
    BlueValue,
    CardNumber
}

public enum TransactionDetailsTabType
{
    GeneralInfo,
    BillingInfo,
    ShippingInfo,
    CustomInfo,
    AdditionalInfo
}

/// <summary>
/// Navigation contract keyed by ModuleTag. Besides page stack operations, it reports the current
/// module, its Autofac lifetime scope and whether a navigation is already running.
/// </summary>
public interface ICKNavigation
{
    /* Events */
    event Action OnPushedModal;
    event Action OnPoppedModal;
    /* Methods */
    ModuleTag GetCurrentModuleTag();
    ModuleTag? GetPreviousModuleTag();
    Autofac.ILifetimeScope GetCurrentModuleScope();
    bool IsNavigationInProcess();
    Task<bool> IsPageInRouteStack(Type pageType);
    /// <summary>
    /// Because resolved is an out parameter, it is assigned before the Task is returned, not when
    /// the Task completes; the bool arrives through the Task.
    /// </summary>
    Task<bool> ResolveViewModel<T>(out T resolved, params Autofac.Core.Parameter[] prms) where T : BaseViewModel;

    #region Navigation Stack Methods
    /**
     * Removes the top page from the navigation stack.
    **/
    public Task PopAsync(bool animated = true, Object payload = null);
    /**
     * Pops the current page that is displayed modally from the stack.
    **/
    public Task PopModalAsync(bool animated = true);
    /**
     * Removes all the pages that come before the top page on the navigation stack.
    **/
    public Task PopToRootAsync(bool animated = true, Object payload = null);
    /**
     * Sets the main page of the application to the page corresponding to the ModuleTag
     * Also optionally can reinitialized the scope for the module
    **/
    public Task SetMainPage(ModuleTag moduleTag, bool reinitializeScope = false, Action<Autofac.ContainerBuilder> builder = null);
    public Task ShowFlyoutAsync();
    public Task HideFlyoutAsync();
    public bool IsLastPageOnStack(Type pageType);
    public bool IsLastPopupPageOnModalStack(Type pageType);
    public Task RemovePageFromNavigationStack(Type pageType);
    #endregion
}

/// <summary>
/// The new() constraint lets implementations create the BasePermission subclass they check or
/// request.
/// </summary>
public interface ICrossPermissions
{
    /// <summary>
    /// Open app settings if present.
    /// </summary>
    void OpenAppSettings();

    /// <summary>
    /// Check status for a permission.
    /// </summary>
    /// <typeparam name="TPermission">Permission type.</typeparam>
    /// <returns>Permission status.</returns>
    Task<PermissionStatus> CheckPermissionStatusAsync<TPermission>() where TPermission : Permissions.BasePermission, new();

    /// <summary>
    /// Request permission.
    /// </summary>
    /// <typeparam name="TPermission">Permission type.</typeparam>
    /// <returns>Status asked for.</returns>
    Task<PermissionStatus> RequestPermissionsAsync<TPermission>() where TPermission : Permissions.BasePermission, new();
}

public interface IBindableNavigablePageViewModelTypeResolver
{
    Type GetViewModelType();
}

public interface ICustomClickableReacter
{
    void React(bool addReactivity);
}

public interface IDBAChangedHandler
{
    Task OnDBAChanged();
}

public partial interface IDataLoadMediator
{
    bool ShouldDataLoad(DataLoadMediatorType type);
    void RemoveFromSet(DataLoadMediatorType type);
    void ClearSet();
}

public interface IDeepLinkAppDelegate
{
    Task OnDeepLinkCancelAsync(Uri redirectUri);
    Task OnDeepLinkProccedTransactionAsync(Uri redirectUri);
}

public interface INextPreviousElementRegistration
{
    /// <summary>
    /// Each entry pairs a focusable target with a Func&lt;bool&gt; predicate.
    /// </summary>
    List<KeyValuePair<IFocusableTarget, Func<bool>>> ElementsForKeyboardNextAndPreviousFeature { get; }
}

public interface IUseNextPreviousFeature : INextPreviousElementRegistration
{
    IFocusableTarget CurrentlyFocused { get; }
    void AttachFocusedAndUnfocusedEventsToControlsForKeyboardNextAndPreviousFeature();
    void Focused_SetCurrentlyFocused(object sender, FocusEventArgs e);
    void TryFocusFollowingElement(IFocusableTarget currentFocused, bool doForward);
}

public interface IValidationBehaviorHandler : IErrorControl
{
    event EventHandler ClearErrorText;
    event EventHandler ValidateState;
}
