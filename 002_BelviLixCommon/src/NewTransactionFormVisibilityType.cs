/*
 * Names the ways the new-transaction form can be shown and maps two flags onto them.
 * IsManualPaymentOnly treats ManualFormOnly and True_Manually_Editable alike.
 */
using System;

namespace BelviLix.Common
{
    public enum NewTransactionFormVisibilityType
    {
        None,                    // When formular should NOT be opened
        ManualFormOnly,
        CardReaderFormOnly,
        BothManualAndCardReader,
        // The fast link's flow (DeepLinkFastNewTransactionFlowViewModel): the form keyed by hand, or locked on the card.
        True_Manually_Editable,
        False_Card_Locked
    }

    public static class NewTransactionFormVisibilityTypeExstension
    {
        public static bool IsManualPaymentOnly(this NewTransactionFormVisibilityType type)
            => type == NewTransactionFormVisibilityType.ManualFormOnly || type == NewTransactionFormVisibilityType.True_Manually_Editable;

        /// <summary>
        /// Only both flags true gives both forms, and only keyed false with swipe true gives the
        /// card reader form. Whenever swipe is false the result is ManualFormOnly, so (false,
        /// false) and (true, false) give the same answer.
        /// </summary>
        public static NewTransactionFormVisibilityType ComputationFormVisibilityType(Boolean keyedValue, Boolean swipeValue)
        {
            if ((keyedValue == true) && (swipeValue == true))
            {
                return NewTransactionFormVisibilityType.BothManualAndCardReader;
            }

            if ((keyedValue == false) && (swipeValue == false))
            {
                return NewTransactionFormVisibilityType.ManualFormOnly;
            }

            if ((keyedValue == false) && (swipeValue == true))
            {
                return NewTransactionFormVisibilityType.CardReaderFormOnly;
            }

            if ((keyedValue == true) && (swipeValue == false))
            {
                return NewTransactionFormVisibilityType.ManualFormOnly;
            }

            throw new ArgumentException("Logical error - one of the computations should have given a result.");
        }
    }
}
