/*
 * Turns a badge type into the fixed label text and colour that a view binds to, and picks which
 * badge, if any, a transaction-list row shows.
 */
using BelviLix.Data;
using BelviLix.Domain.Models;
using Xamarin.Forms;

namespace BelviLix
{
    public class BindableBadge : BaseViewModel
    {
        public BindableBadge(BadgeType type)
        {
            switch (type)
            {
                // Auth badge
                case BadgeType.AuthOnly:
                    BadgeText = "AUTH ONLY";
                    BadgeColor = Colors.DefaultYellow;
                    break;

                // Void Badge
                case BadgeType.Voided:
                    BadgeText = "VOIDED";
                    BadgeColor = Colors.DefaultRed;
                    break;

                // Refunded Badge
                case BadgeType.Refund:
                    BadgeText = "REFUND";
                    BadgeColor = Colors.DefaultYellow;
                    break;

                case BadgeType.Refunded:
                    BadgeText = "REFUNDED";
                    BadgeColor = Colors.DefaultGreen;
                    break;

                case BadgeType.PartiallyRefunded:
                    BadgeText = "PARTIALLY REFUNDED";
                    BadgeColor = Colors.DefaultYellow;
                    break;

                // For an unlisted type, Guard.ThrowInNonRelease is called; if it returns,
                // BadgeText stays null and BadgeColor keeps its default.
                default:
                    Guard.ThrowInNonRelease<System.NotImplementedException>("Unsupported badge type");
                    break;
            }
        }
        public Color BadgeColor { get; }
        public string BadgeText { get; }

        internal static BindableBadge ForList(TransactionHistory domain)
        {
            // Voided is checked before auth-only, so a transaction that is both shows VOIDED. A
            // null transaction, or one with neither flag, gets no badge, and the refund badges are
            // never chosen here.
            if (domain == null) return null;
            if (domain.IsVoid) return new BindableBadge(BadgeType.Voided);
            if (domain.IsAuthOnly) return new BindableBadge(BadgeType.AuthOnly);
            return null;
        }
    }
}
