using System;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Represent transaction
    /// </summary>
    public class TransactionExtended
    {
        /// <summary>
        /// Each flag is nullable behind the scenes, so reading it before it is set throws
        /// InvalidOperationException instead of returning false.
        /// </summary>
        private bool? _canVoid;

        /// <summary>
        /// Gets transaction have Void status or not
        /// </summary>
        public bool CanVoid { get => _canVoid.Value; set => _canVoid = value; }

        private bool? _canRefund;

        /// <summary>
        /// Gets transaction have Refund status or not
        /// </summary>
        public bool CanRefund { get => _canRefund.Value; set => _canRefund = value; }

        private bool? _canAdjust;

        /// <summary>
        /// Gets if the transaction can be adjusted or not
        /// </summary>
        public bool CanAdjust { get => _canAdjust.Value; set => _canAdjust = value; }

        private bool? _isRefunded;

        /// <summary>
        /// Gets a value if the transaction was refunded.
        /// </summary>
        public bool IsRefunded { get => _isRefunded.Value; set => _isRefunded = value; }

        private bool? _canCapture;

        /// <summary>
        /// Gets a value if the transaction can be captured.
        /// </summary>
        public bool CanCapture { get => _canCapture.Value; set => _canCapture = value; }


        /// <summary>
        /// The amount already refunded for this transaction. Returns 0 otherwise
        /// </summary>
        public double PreviouslyRefundedAmount { get; internal set;  }
        /// <summary>
        /// Reading CanRefundAmount before it is set throws, just like the flags.
        /// </summary>
        public double? _canRefundAmount;
        /// <summary>
        /// Get the amount that can be refunded
        /// </summary>
        public double CanRefundAmount { get => _canRefundAmount.Value; set => _canRefundAmount = value; }
    }
}
