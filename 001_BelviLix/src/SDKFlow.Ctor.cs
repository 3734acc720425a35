/*
 * Wires the SDK's sale flow to its card reader, vendor callback and services, and provides small
 * static lookups for the signed-in e-mail, the selected principal's key and stored transaction
 * settings. None of these lookups caches anything: each read resolves its service from the DI
 * container again.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Storage;

namespace BelviLix
{
    public partial class SDKFlow
    {
        public SDKFlow(IVP3300Manager cardReaderManager, ExternalSDK.SDKUserInterfaceManager sdkCallback, ILogger logger, ILookupService lookupService,
            IPageResolver pageResolver, ViewModelResolver viewModelResolver,
            ITransactionRequiredFieldsCache requiredFieldsCache, ITransactionCustomLabelsCache customLabelsCache)
            : base(CommandType.Sale, requiredFieldsCache, customLabelsCache)
        {
            // The fields are assigned before SubscribeForCardReaderEvents, so handlers for reader
            // events find the dependencies already set.
            this.cardReaderManager = cardReaderManager;
            this.sdkCallback = sdkCallback;
            this.logger = logger;
            this.lookupService = lookupService;
            this.pageResolver = pageResolver;
            this.viewModelResolver = viewModelResolver;
            SubscribeForCardReaderEvents();
        }
    }

    /// <summary>
    /// The signed-in user's e-mail.
    /// </summary>
    public static class Factory
    {
        public static string Email => DIContainer.Instance.Resolve<IUserService>().GetPersistedUserEmail();
    }

    /// <summary>
    /// The key (posting) transactions run on: the selected principal's.
    /// </summary>
    public static class PostingManager
    {
        /// <summary>
        /// With no principal selected, a Posting still comes back, holding a null key.
        /// </summary>
        public static Posting SelectedPosting => new Posting(DIContainer.Instance.Resolve<IPrincipalService>().GetSelectedPrincipal()?.Key);
    }

    public class Posting
    {
        public Posting(string virtualKey) => VirtualKey = virtualKey;

        public string VirtualKey { get; }
    }

    public enum TransactionSetting
    {
        SDKTransSwipe
    }

    /// <summary>
    /// The transaction settings turned on on this device (kept in storage, off until turned on).
    /// </summary>
    public class TransactionSettingManager
    {
        public static TransactionSettingManager Instance { get; } = new TransactionSettingManager();

        /// <summary>
        /// The storage key joins the type name and the setting, e.g.
        /// "TransactionSettingManagerSDKTransSwipe". Only the exact string "True" enables the
        /// setting, so a missing or different value reads as off. The call blocks until storage
        /// answers.
        /// </summary>
        public bool IsSettingEnabled(TransactionSetting setting) =>
            DIContainer.Instance.Resolve<IStorageService>().GetAsync(nameof(TransactionSettingManager) + setting).GetAwaiter().GetResult() == bool.TrueString;
    }
}
