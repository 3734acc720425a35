/*
 * Drives VP3300Manager against VP3300ReaderStandIn: a test places a named reader, scans for it and
 * connects, then starts a transaction and gives the reader a swipe or a chip insert. The manager's
 * OnMsrData or OnEmvData handler charges the read card through
 * TransactionServiceTests.CreateService and completes a TaskCompletionSource that the test thread
 * waits on. xUnit builds a new instance for each test, so every test has its own reader, manager
 * and message list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Tests.Core;
using VP3300Reader;
using Xunit;

namespace BelviLix.Tests.Devices
{
    /// <summary>
    /// The VP3300 reader through VP3300Manager over the reader stand-in (stubs/VP3300Reader); the
    /// card it reads is charged by TransactionService at the gateway of the server stand-in.
    /// </summary>
    public class CardReaderTests
    {
        private readonly VP3300ReaderStandIn reader = new VP3300ReaderStandIn();
        private readonly VP3300Manager manager;
        /// <summary>
        /// Collects the OnMessage values in order; NoTransactionStartsWithoutAReader compares the
        /// whole list.
        /// </summary>
        private readonly List<VP3300ManagerMessage> messages = new List<VP3300ManagerMessage>();

        public CardReaderTests()
        {
            manager = new VP3300Manager(new AppLogger(), reader);
            // The handler locks the list before adding, so adds from events on different threads
            // cannot overlap.
            manager.OnMessage += m => { lock (messages) messages.Add(m); };
        }

        private async Task<IBluetoothScannedDevice> FindAndConnect(string name)
        {
            reader.Place(name);
            IBluetoothScannedDevice found = null;
            // Subscribed before scanning: the NotNull check right after StartScanning relies on
            // OnDevicesScanned being raised before StartScanning returns.
            reader.OnDevicesScanned += d => found = d;
            reader.StartScanning(CancellationToken.None);
            Assert.NotNull(found);
            Assert.True(await manager.Connect(found.Name));
            return found;
        }

        private static T Wait<T>(TaskCompletionSource<T> done)
        {
            // A 30-second limit, so a card read that never reaches the manager fails the test with
            // this message instead of hanging it.
            Assert.True(done.Task.Wait(TimeSpan.FromSeconds(30)), "no card data reached the manager");
            return done.Task.Result;
        }

        [Fact]
        public async Task SwipedCardIsChargedAtTheGateway()
        {
            await FindAndConnect("VP3300 BT-0001");
            var service = TransactionServiceTests.CreateService();
            var done = new TaskCompletionSource<ServiceResult<Transaction>>();
            // TrySetResult rather than SetResult, so a second read event cannot throw inside the
            // manager's handler.
            manager.OnMsrData += e => done.TrySetResult(service.CreateSaleTransaction(new CardNumberTransactionArgs { ChargeAmount = 7.5 }, e));

            // The transaction is started with the same amount as the charge, 7.5, and before the
            // card is swiped.
            manager.StartTransaction(CommandType.Sale, 7.5, 30);
            reader.Swipe("%B4111111111111111^HOLDER/TEST^3012101?;4111111111111111=3012101?");

            var result = Wait(done);
            Assert.True(result.IsSuccess, result.ErrorMessage?.Message);
            Assert.False(string.IsNullOrEmpty(result.Data.ReferenceNumber));
            Assert.EndsWith("1111", result.Data.MaskedCardNumber);
        }

        [Fact]
        public async Task ChipCardTagsReachTheGatewayAsTlv()
        {
            await FindAndConnect("VP3300 BT-0002");
            var service = TransactionServiceTests.CreateService();
            var done = new TaskCompletionSource<ServiceResult<Transaction>>();
            manager.OnEmvData += e => done.TrySetResult(service.CreateSaleTransaction(new CardNumberTransactionArgs { ChargeAmount = 3 }, e));

            manager.StartTransaction(CommandType.Sale, 3, 30);
            // The masked number is later checked against the last four digits of the 5A value.
            reader.Insert(new Dictionary<string, string> { ["5F24"] = "301231", ["5A"] = "5555555555554444" });

            var result = Wait(done);
            Assert.True(result.IsSuccess, result.ErrorMessage?.Message);
            Assert.EndsWith("4444", result.Data.MaskedCardNumber);
        }

        [Fact]
        public async Task ADroppedReaderIsConnectedAgainButNotAfterDisconnectNow()
        {
            await FindAndConnect("VP3300 BT-0003");

            await reader.Disconnect();
            // The reader dropped the link, but the manager already reports itself connected again
            // when the awaited Disconnect returns.
            Assert.True(manager.IsConnected);

            await manager.DisconnectNow();
            Assert.False(manager.IsConnected);
        }

        [Fact]
        public void NoTransactionStartsWithoutAReader()
        {
            var read = false;
            manager.OnMsrData += e => read = true;

            manager.StartTransaction(CommandType.Sale, 1, 30);
            reader.Swipe("%B4111111111111111^HOLDER/TEST^3012101?");

            // Without FindAndConnect, StartTransaction yields exactly one NotConnected message and
            // the swipe never reaches OnMsrData.
            Assert.Equal(new VP3300ManagerMessage[] { VP3300ManagerMessage.NotConnected }, messages);
            Assert.False(read);
        }
    }
}
