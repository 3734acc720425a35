using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// What the SDK's swipe screen uses besides its base: its log, the reader's card-transaction
    /// service, the transaction it starts (Context, TransactionTimeout), the nav bar and spinner,
    /// its alerts, and whether the manual form may show.
    /// </summary>
    partial class SwipeSDKViewModel
    {
        private ILogger _Logger => DIContainer.Instance.Resolve<ILogger>();

        private CardTransactionService4 _CardReaderService => new CardTransactionService4(CardReaderManager);

        /// <summary>The transaction the reader runs: the screen's command and amount, and its time limit.</summary>
        private CardTransactionContext Context => new CardTransactionContext(CheckCommandFromIcon(CommandType.Sale), BelviLixApp.Amount, ComputeTransactionTimeout());

        private TimeSpan TransactionTimeout => TimeSpan.FromSeconds(ComputeTransactionTimeout());

        /// <summary>The manual form shows when the SDK's flow lets it open.</summary>
        public bool IsFormVisibile => Flow?.CanOpenManual == true;

        private void UpdateNavBar() => RefreshNavBar();

        private void TurnOffSpinner()
        {
            Busy = false;
            CardReaderMessageLoaderVisible = false;
        }

        private Task ShowMessageAsync(string message) => DisplayAlert(string.Empty, message);

        /// <summary>An alert; its OK runs the accept action.</summary>
        private async void _DisplayAlert(string message, string title, string cancelText, Action acceptAction = null)
        {
            if (await DisplayAlert(title ?? string.Empty, message, "OK", cancelText ?? "Cancel"))
                acceptAction?.Invoke();
        }

        /// <summary>The reader started the transaction: it waits for the card, whose data the base charges.</summary>
        private Task StartTransactionAsync(CardTransactionFlow flow)
        {
            ConstructCardReaderMessage(VP3300ManagerMessage.SwipeCard.VP3300ManagerMessage_To_String());
            return Task.CompletedTask;
        }
    }

    /// <summary>The SDK's swipe screen when it is a reader's page (its popup, which can restart the reader).</summary>
    abstract class VP3300PageViewModel : SwipeSDKViewModel
    {
        public CardReaderParentPopup4 Parent { get; set; }
    }

    public class CardTransactionContext
    {
        public CardTransactionContext(CommandType command, double amount, int timeoutSeconds)
        {
            Command = command;
            Amount = amount;
            TimeoutSeconds = timeoutSeconds;
        }

        public CommandType Command { get; }
        public double Amount { get; }
        public int TimeoutSeconds { get; }
    }

    public class StartCardTransactionRequest
    {
        public StartCardTransactionRequest(CardTransactionContext context) => Context = context;

        public CardTransactionContext Context { get; }
    }

    /// <summary>
    /// The reader's card transaction as the SDK's swipe screen starts it: a connected reader, not
    /// busy with another, starts it; its flow is achieved when the reader says it started, and not
    /// when the reader could not start it.
    /// </summary>
    public class CardTransactionService4
    {
        public const string BusyMessage = "Card reader is currently servicing another transaction";

        private readonly IVP3300Manager manager;

        public CardTransactionService4(IVP3300Manager manager) => this.manager = manager;

        public Task<CardTransactionResult> StartCardTransactionRequestAsync(StartCardTransactionRequest request, CancellationToken token)
        {
            var result = new CardTransactionResult();
            if (!manager.IsConnected)
            {
                result.Messages.Add(new CardTransactionMessage(VP3300ManagerMessage.NotConnected));
                return Task.FromResult(result);
            }
            if (DIContainer.Instance.Resolve<CardReader>().Session.IsBusy)
            {
                result.Messages.Add(new CardTransactionMessage(BusyMessage));
                return Task.FromResult(result);
            }
            var flow = new CardTransactionFlow(manager);
            token.ThrowIfCancellationRequested();
            manager.StartTransaction(request.Context.Command, request.Context.Amount, request.Context.TimeoutSeconds);
            result.Data = flow;
            return Task.FromResult(result);
        }
    }

    public class CardTransactionResult
    {
        public List<CardTransactionMessage> Messages { get; } = new List<CardTransactionMessage>();

        public CardTransactionFlow Data { get; set; }

        /// <summary>The request failed for a reason other than a busy reader (which its messages tell).</summary>
        public bool ObjectStateHasIssues() => Data == null && !Messages.Exists(m => m.LongMessage == CardTransactionService4.BusyMessage);

        /// <summary>The result's messages go to the log.</summary>
        public void ReplaceMessagsWithLogger(ILogger logger) => Messages.ForEach(m => logger.LogMessage(m.LongMessage));
    }

    public class CardTransactionMessage
    {
        public CardTransactionMessage(string longMessage) => LongMessage = longMessage;

        public string LongMessage { get; }
    }

    /// <summary>A started card transaction: achieved once the reader says it started or could not.</summary>
    public class CardTransactionFlow
    {
        private readonly ReplaySubject<CardTransactionFlowResult> achieved = new ReplaySubject<CardTransactionFlowResult>(1);

        public CardTransactionFlow(IVP3300Manager manager)
        {
            void Started() => achieved.OnNext(new CardTransactionFlowResult(true));
            void Message(VP3300ManagerMessage message)
            {
                if (message == VP3300ManagerMessage.RequestBusy || message == VP3300ManagerMessage.NotConnected || message == VP3300ManagerMessage.CardReaderServiceError)
                    achieved.OnNext(new CardTransactionFlowResult(false));
            }
            manager.OnTransactionStart += Started;
            manager.OnMessage += Message;
            achieved.Take(1).Subscribe(_ =>
            {
                manager.OnTransactionStart -= Started;
                manager.OnMessage -= Message;
            });
        }

        public IObservable<CardTransactionFlowResult> FlowAchievedObservable => achieved.Take(1);
    }

    public class CardTransactionFlowResult
    {
        private readonly bool started;

        public CardTransactionFlowResult(bool started) => this.started = started;

        public bool ObjectStateIsAccurate() => started;
    }

    public static class CancellationTokenSourceExtensions
    {
        /// <summary>The source, cancelled once the time passes.</summary>
        public static CancellationTokenSource WithTimeLimit(this CancellationTokenSource source, TimeSpan limit)
        {
            source.CancelAfter(limit);
            return source;
        }
    }
}
