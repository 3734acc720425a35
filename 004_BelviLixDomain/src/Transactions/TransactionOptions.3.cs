/*
 * Copies amount, command list and command id from IBaseTransactionArgs into transaction options. A
 * typed Command takes precedence over a numeric CommandId, and only seven recognised commands
 * change CommandId; any other value leaves the existing CommandId as it was.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;
using System.Runtime.CompilerServices;

namespace BelviLix.Domain.Transactions
{
    public class TransactionOptions : BaseTransactionOptions
    {
        /// <summary>
        /// A null args throws on the first property read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TryFillOptionsWithBaseTransactionArgs(IBaseTransactionArgs args)
        {
            // When no amount is given, both the manual-amount flag and Amount keep their earlier
            // values.
            if (args.Amount != null)
            {
                expectManualAmount = false;
                Amount = args.Amount.Value;
            }

            // Copied unconditionally, so a null Commands in args replaces any list set before.
            Commands = args.Commands;

            // If Command is set, CommandId from args is ignored entirely, even when Command is not
            // one of the seven cases; for example, an unlisted Command together with the Sale id
            // in CommandId leaves CommandId unchanged.
            if (args.Command != null)
            {
                switch (args.Command)
                {
                    // An unrecognised command keeps whatever CommandId the options already held.
                    default:
                        {
                            break;
                        }

                    case TransactionCommands.Sale:
                        {
                            // The enum's underlying integer becomes CommandId; every listed case
                            // below does the same.
                            CommandId = (int)args.Command;
                            break;
                        }

                    case TransactionCommands.Authorize:
                        {
                            CommandId = (int)args.Command;
                            break;
                        }

                    case TransactionCommands.CheckAuthorize:
                        {
                            CommandId = (int)args.Command;
                            break;
                        }

                    case TransactionCommands.Cancel:
                        {
                            CommandId = (int)args.Command;
                            break;
                        }

                    case TransactionCommands.Capture:
                        {
                            CommandId = (int)args.Command;
                            break;
                        }

                    case TransactionCommands.Refund:
                        {
                            CommandId = (int)args.Command;
                            break;
                        }

                    case TransactionCommands.PCAuthorize:
                        {
                            CommandId = (int)args.Command;
                            break;
                        }
                }
            }
            else if (args.CommandId != null)
            {
                // Numeric fallback, used only when Command is null; the number is accepted only if
                // it equals one of the seven command values cast to int.
                switch (args.CommandId)
                {
                    // Any other number, including out-of-range ids, leaves CommandId unchanged
                    // rather than failing.
                    default:
                        {
                            break;
                        }

                    case (int)TransactionCommands.Sale:
                        {
                            // The incoming number is stored as is; for example, a CommandId equal
                            // to (int)TransactionCommands.Refund is kept unchanged as the Refund
                            // id.
                            CommandId = (int)args.CommandId;
                            break;
                        }

                    case (int)TransactionCommands.Authorize:
                        {
                            CommandId = (int)args.CommandId;
                            break;
                        }

                    case (int)TransactionCommands.CheckAuthorize:
                        {
                            CommandId = (int)args.CommandId;
                            break;
                        }

                    case (int)TransactionCommands.Cancel:
                        {
                            CommandId = (int)args.CommandId;
                            break;
                        }

                    case (int)TransactionCommands.Capture:
                        {
                            CommandId = (int)args.CommandId;
                            break;
                        }

                    case (int)TransactionCommands.Refund:
                        {
                            CommandId = (int)args.CommandId;
                            break;
                        }

                    case (int)TransactionCommands.PCAuthorize:
                        {
                            CommandId = (int)args.CommandId;
                            break;
                        }
                }
            }
        }
    }
}
