/*
 * Checks the two-way mapping between CommandType values and the gateway's command strings. It also
 * checks that the history request's comma-separated field lists carry the gateway's x-prefixed
 * names for transaction, billing and shipping fields.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;
using Xunit;

namespace BelviLix.Tests.Core
{
    /// <summary>
    /// How a transaction's command reaches the gateway, and the fields a history request asks for.
    /// </summary>
    public class CommandAndHistoryFieldTests
    {
        [Theory]
        [InlineData(CommandType.Sale, "cc:sale")]
        [InlineData(CommandType.CheckSale, "check:sale")]
        [InlineData(CommandType.GiftRedeem, "gift:redeem")]
        [InlineData(CommandType.ReportAll, "report:all")]
        public void DomainCommandMapsToTheGatewayCommand(CommandType type, string gateway)
        {
            Commands command = Commands.ConvertFromTypeToCommand(type);

            Assert.Equal(gateway, command.Value);
            // The reverse lookup is given the upper-cased string, such as "CC:SALE", and must
            // still return Sale, so ConvertToType does not depend on the gateway's lower case.
            Assert.Equal(type, Commands.ConvertToType(gateway.ToUpperInvariant()));
        }

        [Fact]
        public void HistoryRequestFieldsComeFromTheJsonNames()
        {
            var fields = TransactionHistoryOptionsRequestConstructor.TransactionFieldsCSV.Split(',');
            var billing = TransactionHistoryOptionsRequestConstructor.BillingFieldsCSV.Split(',');
            var shipping = TransactionHistoryOptionsRequestConstructor.ShippingFieldsCSV.Split(',');

            Assert.Contains("xRefNum", fields);
            Assert.Contains("xCommand", fields);
            Assert.Contains("xMaskedCardNumber", fields);
            // Every transaction field, not only the three checked by name, must carry the x
            // prefix.
            Assert.All(fields, f => Assert.StartsWith("x", f));
            Assert.Contains("xBillFirstName", billing);
            Assert.Contains("xShipFirstName", shipping);
        }
    }
}
