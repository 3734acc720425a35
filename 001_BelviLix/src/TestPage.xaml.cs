/*
 * Holds a minimal page bound to an empty view model, plus a callback class that writes the name of
 * each SDK event to the console.
 */
using System;

using BelviLix.Common;
using Xamarin.Forms;
using BelviLix;

namespace BelviLix
{
    public partial class TestPage : BindableNavigablePage<TestViewModel>
    {
        public TestPage(TestViewModel vm)
            : base(vm)
        {
            // InitializeComponent loads the XAML half of this partial class.
            InitializeComponent();
        }
    }

    /// <summary>
    /// Adds no state or behaviour to BaseViewModel.
    /// </summary>
    public class TestViewModel : BaseViewModel
    {
        public TestViewModel()
            : base()
        {

        }
    }

    /// <summary>
    /// Implements ISDKTransactionCallback and ISDKCardReaderCallback, the two interfaces
    /// SDKUserInterfaceManager resolves from DIContainer. Each method ignores its arguments and
    /// prints only its own name.
    /// </summary>
    public class TestSDKCallbacks : ISDKTransactionCallback, ISDKCardReaderCallback
    {
        public void OnCardReaderConnected()
        {
            Console.WriteLine("OnCardReaderConnected");
        }

        public void OnCardReaderConnecting()
        {
            Console.WriteLine("OnCardReaderConnecting");
        }

        public void OnCardReaderConnectingTimeout()
        {
            Console.WriteLine("OnCardReaderConnectingTimeout");
        }

        public void OnCardReaderDisconnected()
        {
            Console.WriteLine("OnCardReaderDisconnected");
        }

        public void OnCardReadError(ISDKCardReadError _event)
        {
            Console.WriteLine("OnCardReadError");
        }

        public void OnCardReaderTransactionCancelled()
        {
            Console.WriteLine("OnCardReaderTransactionCancelled");
        }

        public void OnCardReaderTransactionStarted()
        {
            Console.WriteLine("OnCardReaderTransactionStarted");
        }

        public void OnCardReadEvent(ISDKCardReadError _event)
        {
            Console.WriteLine("OnCardReadEvent");
        }

        public void OnTransaction(ITransaction t)
        {
            Console.WriteLine("OnTransaction");
        }

        public void OnTransactionError(string message, Exception ex)
        {
            Console.WriteLine("OnTransactionError");
        }
    }
}
