/*
 * Builds fixed lists of transaction command types in its constructor. A master Commands list is
 * filtered into EBT, gift and check subsets. These subsets are joined with separate
 * reference-number and card-number CommandType lists to form SupportedCommands. Every list is
 * get-only, so an instance keeps the same values after construction.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.SDK.Implementation;
using System.Runtime.CompilerServices;

namespace BelviLix.Common;

public class SDKInScopeCommandProvider : ISDKInScopeCommandProvider
{
    public CommandType[] SupportedReferenceNumberCommands { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public CommandType[] SupportedCardNumberCommands { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Holds 18 entries in this order: the 6 reference-number types, the 4 card-number types,
    /// EBTBalance, the 5 gift commands, then the 2 check commands.
    /// </summary>
    public CommandType[] SupportedCommands { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    private Commands[] InternalSupportedCommands { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    private Commands[] EBTCommands { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    private Commands[] GiftCommands { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    private Commands[] CheckCommands { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    private Commands[] CreditCardCommands { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SDKInScopeCommandProvider()
    {
        // This is the source for the subsets below. Where keeps source order, so GiftCommands
        // comes out as Activate, AddValue, Balance, Deactivate, Reactivate, and CheckCommands as
        // CheckSale, CheckVoid.
        InternalSupportedCommands = new Commands[]
        {
            Commands.Sale,
            Commands.Refund,
            Commands.ConvertToSale,
            Commands.Hold,
            Commands.Authorization,
            Commands.Capture,
            Commands.Void,
            Commands.Verify,
            Commands.Void,
            Commands.EBTBalance,
            Commands.GiftActivate,
            Commands.GiftAddValue,
            Commands.GiftBalance,
            Commands.GiftDeactivate,
            Commands.GiftReactivate,
            Commands.CheckSale,
            Commands.CheckVoid
        };

        //EBT
        EBTCommands = InternalSupportedCommands.Where(c=>c == Commands.EBTBalance).ToArray();

        //Gift Card
        GiftCommands = InternalSupportedCommands.Where(c=>
            c is Commands.GiftActivate or
                Commands.GiftAddValue or
                Commands.GiftBalance or
                Commands.GiftDeactivate or
                Commands.GiftReactivate).ToArray();

        //Check
        CheckCommands = InternalSupportedCommands.Where(c=>
            c is Commands.CheckSale or
                Commands.CheckVoid).ToArray();

        //Credit Card
        CreditCardCommands = InternalSupportedCommands.ToArray();

        // These six reference-number types start SupportedCommands, followed by the four
        // card-number types below.
        SupportedReferenceNumberCommands = new []
        {
            CommandType.SaleAndReference,
            CommandType.RefundAndReference,
            CommandType.HoldAndReference,
            CommandType.VoidAndReference,
            CommandType.CheckAndReference,
            CommandType.ConvertToSaleAndReference,
        };

        SupportedCardNumberCommands = new[]
        {
            CommandType.SaleAndCardNumber,
            CommandType.RefundAndCardNumber,
            CommandType.HoldAndCardNumber,
            CommandType.VerifyAndCardNumber
        };

        // This must run after the subset arrays are filled, because it reads them. The
        // (CommandType)c casts convert between the two enums by underlying numeric value, not by
        // name. Each Commands value must therefore share its number with the intended CommandType
        // member, or SupportedCommands will hold a different command.
        SupportedCommands = SupportedReferenceNumberCommands
            .Concat(SupportedCardNumberCommands)
            .Concat(
                EBTCommands
                    .Select(c=>(CommandType)c))
            .Concat(
                GiftCommands
                    .Select(c=>(CommandType)c))
            .Concat(
                CheckCommands
                    .Select(c=>(CommandType)c))
            .ToArray();
    }
}
