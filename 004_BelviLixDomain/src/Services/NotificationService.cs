/*
 * Keeps the in-app notice state, meaning whether each notice type is shown and whether it was
 * opened, as JSON in key-value storage, plus a separate flag for a shown declined transaction.
 * GetNotifications reads the stored state, asks the setting service for server flags, merges three
 * notice types into the state and saves it. GetNumberOfNewNotification counts new notices from
 * that merged state. Reads wait synchronously on storage, while writes are awaited.
 */
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Storage;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public class NotificationService : INotificationService
    {
        private readonly IStorageService storageService;
        private readonly ISettingService settingService;
        private const string KeyNotifications = "RJtJQ2U7XwGAoBcyYI2bNotificationService";
        private const string KeyShowedDeclinedTransaction = "zhdkAx9WmzJSxFGrz7j4NotificationService";

        public NotificationService(IStorageService storageService, ISettingService settingService)
        {
            this.storageService = storageService;
            this.settingService = settingService;
        }

        public async Task<bool> PersistInternalNotifications(InternalNotifications notifications)
        {
            // Null returns false without touching storage, so the stored state survives;
            // ClearInternalNotifications is the way to remove it.
            if (notifications == null) return false;
            var asJson = JsonConvert.SerializeObject(notifications, Formatting.None);
            return await storageService.SaveAsync(KeyNotifications, asJson);
        }

        public async Task<bool> ClearInternalNotifications()
        {
            return await storageService.DeleteAsync(KeyNotifications);
        }
        /// <summary>
        /// Blocks on storage synchronously; gives the default notices (each shown, none opened)
        /// when nothing is stored or the stored JSON cannot be parsed.
        /// </summary>
        public InternalNotifications GetInternalNotifications()
        {
            var stored = storageService.GetAsync(KeyNotifications).GetAwaiter().GetResult();
            InternalNotifications result = null;
            if (!string.IsNullOrWhiteSpace(stored))
            {
                try
                {
                    result = JsonConvert.DeserializeObject<InternalNotifications>(stored);
                }
                catch (JsonException)
                {
                }
            }
            return result ?? InternalNotifications.CreateDefaultNotification();
        }

        public async Task<bool> PersistShowedDecliendTransaction(bool showedDeclinedTransaction)
        {
            try
            {
                // Saved as bool.ToString(), i.e. "True" or "False", which the reader lowercases
                // before comparing.
                return await storageService.SaveAsync(KeyShowedDeclinedTransaction, showedDeclinedTransaction.ToString());
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only for text that lowercases to "true" and false for any other text. It
        /// returns null when reading or lowercasing throws, as it does if storage yields null.
        /// </summary>
        public bool? GetShowedDecliendTransaction()
        {
            try
            {
                var stored = storageService.GetAsync(KeyShowedDeclinedTransaction).GetAwaiter().GetResult();
                if (stored.ToLower().Equals("true"))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return null;
            }
        }

        public async Task<int> GetNumberOfNewNotification()
        {
            var notification = await GetNotifications();
            // Account-updater notices are left out here and counted separately below. Example:
            // Covid19 shown and unopened, PhonePayFree shown but opened, and AccountUpdater shown
            // and unopened with the declined flag true gives 1 + 1 = 2; with the flag false or
            // null, the count is 1.
            var numberOfNewNotification = notification.Notifications.Count(e => e.NotificationType != NotificationType.AccountUpdater && e.ShowNotification && !e.IsNotificationOpenedOnce);
            var accountUpdater = notification.Notifications.FirstOrDefault(e => e.NotificationType == NotificationType.AccountUpdater && e.ShowNotification && !e.IsNotificationOpenedOnce);
            if (accountUpdater != null)
            {
                var showedDeclinedTransaction = GetShowedDecliendTransaction();
                if (showedDeclinedTransaction.HasValue && showedDeclinedTransaction.Value)
                {
                    numberOfNewNotification += 1;
                }
            }

            return numberOfNewNotification;
        }

        public async Task<InternalNotifications> GetNotifications()
        {
            var internalNotifications = GetInternalNotifications();
            var response = await Task.Run(async () => { return await settingService.LoadNotifications(); });
            // On failure the stored or default state is returned unchanged and nothing is saved.
            if (response.IsSuccess)
            {
                // Not awaited. The three entries are merged before the first await inside, so the
                // returned object already holds them, but the save may finish after this method
                // returns and its outcome is not observed.
                UpdateInternalNotification(response.Data, internalNotifications);
            }
            return internalNotifications;
        }

        private async void UpdateInternalNotification(GalnelorNotificationsRecordData data, InternalNotifications oldNotification)
        {
            // A server flag set to true hides the notice, since ShowNotification is its negation.
            // The opened-once flag is kept from the existing entry of that type, or false if there
            // is none. For example, Covid19 false with the old entry opened gives shown and
            // opened.
            oldNotification.AddOrUpdateNotification(new NotificationInfo()
            {
                NotificationType = NotificationType.Covid19,
                IsNotificationOpenedOnce = oldNotification?.Notifications?.FirstOrDefault(e => e.NotificationType == NotificationType.Covid19)?.IsNotificationOpenedOnce ?? false,
                ShowNotification = !data.Covid19
            });

            oldNotification.AddOrUpdateNotification(new NotificationInfo()
            {
                NotificationType = NotificationType.AccountUpdater,
                IsNotificationOpenedOnce = oldNotification?.Notifications?.FirstOrDefault(e => e.NotificationType == NotificationType.AccountUpdater)?.IsNotificationOpenedOnce ?? false,
                ShowNotification = !data.AccountUpdater
            });

            oldNotification.AddOrUpdateNotification(new NotificationInfo()
            {
                NotificationType = NotificationType.PhonePayFree,
                IsNotificationOpenedOnce = oldNotification?.Notifications?.FirstOrDefault(e => e.NotificationType == NotificationType.PhonePayFree)?.IsNotificationOpenedOnce ?? false,
                ShowNotification = !data.PhonePayFree
            });
            await PersistInternalNotifications(oldNotification);
        }
    }
}
