/*
 * Keeps two per-device settings in storage. One is a flag choosing the manual new-transaction
 * screen. The other is a JSON list of user emails that have created a transaction with a card
 * reader. AddUser first calls IsUserCreatedTransactionWithCardReader, which reads the list through
 * GetUsers. Only then does AddUser append the current persisted email and save the whole list
 * back.
 */
using BelviLix.Common;
using BelviLix.Data;
using BelviLix.Mobile.Data.Storage;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace BelviLix.Domain
{
    public class DefaultNewTransactionScreenService : IDefaultNewTransactionScreenService
    {
        /// <summary>
        /// The storage key ends with the class name, keeping it apart from other services' keys.
        /// </summary>
        private const string KeyCardReaderUsers = "u3LUdKPklQtepzTYQozH" + nameof(DefaultNewTransactionScreenService);

        private ILogger logger;
        private IStorageService storageService;
        private IUserService userService;

        public DefaultNewTransactionScreenService(ILogger logger, IStorageService storageService, IUserService userService)
        {
            this.logger = logger;
            this.storageService = storageService;
            this.userService = userService;
        }

        private const string KeyManualDefaultIsCheck = "ManualDefaultIsCheck" + nameof(DefaultNewTransactionScreenService);

        /// <summary>
        /// Both accessors block on storage. The setter stores bool.ToString(), so "True" or
        /// "False". The getter reads true only on an exact bool.TrueString match, so a missing
        /// value reads false.
        /// </summary>
        public bool ManualNewTransactionDefaultScreenIsCheck
        {
            get => storageService.GetAsync(KeyManualDefaultIsCheck).GetAwaiter().GetResult() == bool.TrueString;
            set => storageService.SaveAsync(KeyManualDefaultIsCheck, value.ToString()).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Does nothing when the current email is blank or already listed, so sequential calls
        /// never store a duplicate. The list is read twice, once inside the check and once here.
        /// </summary>
        public async Task AddUser()
        {
            var userExistsInList = await IsUserCreatedTransactionWithCardReader();
            if (!userExistsInList)
            {
                var users = await GetUsers();
                var currentUser = this.userService.GetPersistedUserEmail();
                if (!string.IsNullOrWhiteSpace(currentUser) && users != null)
                {
                    users.Add(currentUser);
                    // Starting empty means a serialization failure skips the save below instead of
                    // writing a bad value.
                    string usersString = "";
                    try
                    {
                        usersString = JsonConvert.SerializeObject(users);
                    }
                    catch (JsonException e)
                    {
                        logger.LogError(e);
                    }
                    if (!string.IsNullOrWhiteSpace(usersString))
                    {
                        var result = await storageService.SaveAsync(DefaultNewTransactionScreenService.KeyCardReaderUsers, usersString);
                        // A false result from SaveAsync goes to Guard.ThrowInDebug, and no retry
                        // is made.
                        Guard.ThrowInDebug<Exception>(!result, "Saving user for default new transaction screen is failed ");
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty list when nothing is stored or the JSON is invalid. A stored "null"
        /// deserializes to null, which is why callers check for null.
        /// </summary>
        public async Task<IList<string>> GetUsers()
        {
            var users = new List<string>();
            var stored = await storageService.GetAsync(DefaultNewTransactionScreenService.KeyCardReaderUsers);
            if (!string.IsNullOrWhiteSpace(stored))
            {
                try
                {
                    users = JsonConvert.DeserializeObject<List<string>>(stored);
                }
                catch (JsonException e)
                {
                    logger.LogError(e);
                }
            }
            return users;
        }

        public async Task<bool> IsUserCreatedTransactionWithCardReader()
        {
            var isUserExistInList = false;
            var users = await GetUsers();
            var currentUser = this.userService.GetPersistedUserEmail();
            if (!string.IsNullOrWhiteSpace(currentUser) && users != null && users.Contains(currentUser))
            {
                isUserExistInList = true;
            }
            return isUserExistInList;
        }
    }
}
