/*
 * Carries the outcome of a new transaction as a success flag, an optional error message and the
 * transaction. It is built only through the Success and Failure factories.
 */
using System;

namespace BelviLix.Modules.Home
{
    using BelviLix.Domain.Models;

    using Xamarin.Forms;

    public class NewTransactionTransferModel
    {
        public bool IsSuccess { get; }
        public string ErrorMessage { get; }
        public Transaction Transaction { get; }

        public static NewTransactionTransferModel Success(Transaction t)
        {
            return new NewTransactionTransferModel(isSuccess: true, wrappedModel: t, errorMessage: null);
        }
        public static NewTransactionTransferModel Failure(string errorMessage, Transaction t = null)
        {
            return new NewTransactionTransferModel(isSuccess: false, wrappedModel: t, errorMessage: errorMessage);
        }

        /// <summary>
        /// Private, so instances come only from the factories. Success always has a null
        /// ErrorMessage, and Failure defaults Transaction to null.
        /// </summary>
        private NewTransactionTransferModel(Boolean isSuccess, Transaction wrappedModel, string errorMessage)
        {
            IsSuccess = isSuccess;
            Transaction = wrappedModel;
            ErrorMessage = errorMessage;
        }
    }
}
