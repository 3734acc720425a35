namespace BelviLix
{
    /// <summary>
    /// Shows why a deep link could not start a transaction (a missing or invalid parameter).
    /// </summary>
    public class DeepLinkErrorViewModel : BaseViewModel
    {
        public override bool IsBrandIconClickEnabled => false;

        private string _message;
        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }
    }
}
